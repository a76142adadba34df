/*
 * Spawns a stream of nightmare sprites that rise from this object's position, sway as they go, and
 * switch off once they leave the screen. Start moves this object up one level in the hierarchy and
 * creates one inactive nightmare. Update counts down a wait timer. Each time the timer runs out,
 * it starts a flight coroutine on an inactive nightmare from m_nightmares, creating a new one only
 * when every nightmare is flying. A finished flight deactivates its nightmare, which returns it to
 * the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ResourceManagement;
using Common;
using Common.MultiResolution;

public class AscendingNightmares : MonoBehaviour
{
    private List<Transform> m_nightmares;
    private float m_waitTime;

    private void Awake()
    {
        m_nightmares = new List<Transform>();
        m_waitTime = 1.0f; // wait at the beginning of game so the user sees nightmares
    }

    private void Start()
    {
        transform.SetParent(transform.parent.parent); // put flying nightmares behind the background's content
        // After SetParent this object is the last child, so stepping its index back by one places
        // it just before the previous last sibling.
        transform.SetSiblingIndex(transform.GetSiblingIndex() - 1);
        CreateFlyingNightmare();
    }

    private void Update()
    {
        if (m_waitTime <= 0.0f)
        {
            StartCoroutine(NightmareFlight(GetAvailableNightmare()));
            // After the initial one-second delay, a new flight starts every 0.4 to 0.7 seconds.
            m_waitTime = UnityEngine.Random.Range(0.4f, 0.7f);
        }
        else
            m_waitTime -= Time.deltaTime;
    }

    private Transform CreateFlyingNightmare() // Be careful to check if there is already a nightmare in a scene
    {
        Transform nightmare = Instantiate(ResourcesManager.Instance.GetPrefabByName("FlyingNightmare")).transform;
        nightmare.name = "FlyingNightmare";
        nightmare.SetParent(transform, false);
        nightmare.position = new Vector3(0.0f, 0.0f, 0.0f);

        nightmare.gameObject.SetActive(false);
        m_nightmares.Add(nightmare);
        return nightmare;
    }

    private Transform GetAvailableNightmare()
    {
        foreach (Transform nightmare in m_nightmares)
        {
            if (!nightmare.gameObject.activeSelf)
                return nightmare;
        }
        // The pool grows only when every nightmare is active, so its size matches the most flights
        // ever running at once.
        return CreateFlyingNightmare();
    }

    private IEnumerator NightmareFlight(Transform nightmare)
    {
        // The integer overload of Random.Range excludes the maximum, so the index is 1 to 4.
        SetNightmareImage(nightmare, UnityEngine.Random.Range(1, 5)); // change sprite of the flying nightmare

        nightmare.position = nightmare.parent.position;
        // A coin flip picks one of two angle ranges, then the start tilt is drawn from the chosen
        // range.
        Vector2 range = (UnityEngine.Random.value > 0.5f) ? MultiResolutionConstants.FirstRandomRange : MultiResolutionConstants.SecondRandomRange;
        float angle = UnityEngine.Random.Range(range.x, range.y);
        nightmare.eulerAngles = new Vector3(0.0f, 0.0f, angle);
        nightmare.gameObject.SetActive(true);

        // Speeds and sway scale with screen height against 1500; for example, a screen height of
        // 750 halves them.
        float screenSizeModifier = DeviceInfo.Instance.ScreenSize.y / 1500f;
        float amplitude = UnityEngine.Random.Range(0.25f, 0.45f) * ((UnityEngine.Random.value > 0.5f) ? 1 : -1) * screenSizeModifier;
        float translationSpeed = UnityEngine.Random.Range(2.0f, 3.5f) * screenSizeModifier;
        float rotationSpeed = UnityEngine.Random.Range(0.6f, 1.1f) * screenSizeModifier;
        float startTime = Time.time;

        // The flight lasts while the world position stays inside the rectangle from (0,0) to
        // ScreenSize; crossing any edge ends it.
        while (nightmare.position.y <= DeviceInfo.Instance.ScreenSize.y && nightmare.position.y >= 0.0f && nightmare.position.x <= DeviceInfo.Instance.ScreenSize.x && nightmare.position.x >= 0.0f)
        {
            float timeValue = Time.time - startTime;
            // Lerp clamps time to [0,1], so the per-frame step grows from 0 to translationSpeed
            // over the first second and then stays constant. Translate moves along the nightmare's
            // own rotated up axis.
            float translation = Mathf.Lerp(0.0f, translationSpeed, timeValue);
            nightmare.Translate(0.0f, translation, 0.0f);
            // The cosine turn swings the heading back and forth, and the random sign of amplitude
            // picks which way the sway starts.
            nightmare.Rotate(0.0f, 0.0f, amplitude * Mathf.Cos(timeValue * rotationSpeed));
            yield return null;
        }

        nightmare.gameObject.SetActive(false);
    }

    private void SetNightmareImage(Transform nightmare, int index)
    {
        nightmare.GetComponent<UnityEngine.UI.Image>().sprite = ResourcesManager.Instance.GetSpriteByName("FlyingNightmare" + index);
    }
}
