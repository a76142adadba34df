/*
 * Loops a hint arrow: after a pause it fades in, then slides from its start point toward
 * m_destination while fading out, then resets and repeats. Update starts each cycle, and the end
 * of the coroutine clears m_isAnimating so the next cycle can begin.
 */
using UnityEngine;
using System.Collections;

public class UnlockChoiceArrowAnimation : MonoBehaviour
{
    private const float ANIMATION_TIME = 1.8f;
    private const float WAIT_TIME = 0.8f;
    private const float ARROW_APPEAR_TIME = 0.1f;

    [SerializeField]
    public Transform m_destination;

    private CanvasRenderer m_renderer;

    private Vector3 m_startingPosition;
    private bool m_isAnimating;

    private void Start()
    {
        m_renderer = GetComponent<CanvasRenderer>();
        // The start point is captured once in Start, so later movement of the arrow doesn't change
        // where each cycle begins.
        m_startingPosition = transform.position;
        m_isAnimating = false;
    }

    /// <summary>
    /// Deactivating the object stops the cycle's coroutine, so a new cycle starts once it is
    /// active again.
    /// </summary>
    private void OnEnable()
    {
        m_isAnimating = false;
    }

    private void Update()
    {
        if (!m_isAnimating)
        {
            StartCoroutine(AnimateArrow());
            m_isAnimating = true;
        }
    }

    private IEnumerator AnimateArrow()
    {
        yield return new WaitForSeconds(WAIT_TIME);

        float startTime = Time.time;

        while (Time.time - startTime <= ARROW_APPEAR_TIME)
        {
            float timeValue = (Time.time - startTime) / ARROW_APPEAR_TIME;

            m_renderer.SetAlpha(Mathf.Lerp(0f, 1f, timeValue));

            yield return null;
        }

        startTime = Time.time;

        while (Time.time - startTime <= ANIMATION_TIME)
        {
            float timeValue = (Time.time - startTime) / ANIMATION_TIME;

            transform.position = Vector3.Lerp(m_startingPosition, m_destination.position, timeValue);
            // Alpha reaches 0 at 1/1.8 of the move, about 1 s in, and is set below zero for the
            // rest of the slide.
            m_renderer.SetAlpha(Mathf.Lerp(1f, -0.8f, timeValue));

            yield return null;
        }

        m_renderer.SetAlpha(0f);
        transform.position = m_startingPosition;
        m_isAnimating = false;
    }
}
