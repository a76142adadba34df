using UnityEngine;

//This script controls the dimming effect of the game screen during the nightmare dialogues.
/// <summary> Controller for dimming the background screen during nightmares. </summary>
public class Dimming : MonoBehaviour
{

	private const float		INVISIBLE_TIME = 2f;
	private const float		DIMMING_TIME = 1f;

	//IsExpected to be true when the dimming script is also attached to child game objects.
	[SerializeField]
	private bool					m_isChild;
	private Transform				m_transform;
	private CanvasRenderer			m_renderer;
	private Vector3					m_initialScale;
	private float					m_startScale;
	private float					m_endScale;
	private float					m_currentTime;
	private float					m_startAlpha;
	private float					m_endAlpha;

	//Called before the first frame update.
	private void Start()
	{
		m_transform = transform;
		m_renderer = m_transform.GetComponent<CanvasRenderer>();
		m_initialScale = m_transform.localScale;
		m_startScale = 1f;
		m_endScale = 0.7f;
		m_currentTime = 0f;
		m_startAlpha = 1f;
		m_endAlpha = 0f;
	}
	
	//Called once per frame.
	private void Update()
	{
		m_currentTime += Time.deltaTime;
		if (m_currentTime >= DIMMING_TIME)
		{
			SwapValues(ref m_startAlpha, ref m_endAlpha);
			SwapValues(ref m_startScale, ref m_endScale);
			// After a fade-out, time restarts at -2 s. Lerp clamps t, so alpha stays 0 for 2 s,
			// then fades in over 1 s. The cycle is 1 s out, 2 s hidden, 1 s in.
			m_currentTime = m_startAlpha == 0f ? -INVISIBLE_TIME : 0f;
		}

		m_renderer.SetAlpha(Mathf.Lerp(m_startAlpha, m_endAlpha, m_currentTime / DIMMING_TIME));
		// Children only fade. The root's scale already carries them.
		if (!m_isChild)
		{
			// Scale goes between 1 and 0.7 times the scale at Start, in step with the alpha.
			m_transform.localScale = m_initialScale * Mathf.Lerp(m_startScale, m_endScale, m_currentTime / DIMMING_TIME);
		}
	}

	//Swaps two float values.
	private void SwapValues(ref float a, ref float b)
	{
		float temp = a;
		a = b;
		b = temp;
	}
}
