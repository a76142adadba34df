/*
 * Makes a UI glow pulse: each frame, Update moves the object's local scale and its CanvasRenderer
 * alpha between two sizes and two alpha levels, swinging back and forth. SetGlowerType picks the
 * two sizes from the glow type and must be called for the pulse to show, since both sizes start at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.MultiResolution;

namespace Game
{
public class Glowable : MonoBehaviour
{
	private Transform m_transform;
	private CanvasRenderer m_canvasRenderer;

	private const float SMALLEST_TRANSPARENCY = 0.5f;
	private const float BIGGEST_TRANSPARENCY = 0.8f;

	private Vector3 m_smallestGlow;
	private Vector3 m_largestGlow;

	/// <summary>
	/// Seconds for one swing in either direction, since the timer gains deltaTime divided by this
	/// value each frame.
	/// </summary>
	private const float GLOWING_ALTERNANCE_TIME = 0.7f;
	private float m_lerpingTime = 0f;
	private bool m_bigger = false;
	
	private void Awake()
	{
		m_transform = transform;
		m_canvasRenderer = GetComponent<CanvasRenderer>();
	}

	void Update () 
	{
		// Lerp the glower between 2 sizes, following an transparency-altering timer
		
		m_lerpingTime += Time.deltaTime / GLOWING_ALTERNANCE_TIME;
		// With m_bigger false, the first swing shrinks from the largest size at 0.8 alpha to the
		// smallest at 0.5.
		if(m_bigger)
		{
			m_transform.localScale = Vector3.Lerp(m_smallestGlow, m_largestGlow, m_lerpingTime);
			m_canvasRenderer.SetAlpha(Mathf.Lerp(SMALLEST_TRANSPARENCY, BIGGEST_TRANSPARENCY, m_lerpingTime));
		}
		else
		{
			m_transform.localScale = Vector3.Lerp(m_largestGlow, m_smallestGlow, m_lerpingTime);
			m_canvasRenderer.SetAlpha(Mathf.Lerp(BIGGEST_TRANSPARENCY, SMALLEST_TRANSPARENCY, m_lerpingTime));
		}

		// Once the timer reaches 1, it restarts at 0 and the direction flips; any overshoot is
		// dropped, and Unity's Lerp clamps t, so a late frame still lands on the end value.
		if(m_lerpingTime >= 1.0f)
		{
			m_lerpingTime = 0.0f;

			m_bigger = !m_bigger;
		}
	}
	
	// This function is called when the glower is instantiated, it determines the size of the glower
	public void SetGlowerType(GlowerType glowType)
	{
		switch(glowType)
		{
			case GlowerType.Deck:
				// The deck glower must be smaller as the deck is thicker
				int cardBaseCount = 5-(m_transform.parent.Find("UnderDeck").childCount);
				// Fewer cards under the deck give a wider glow: with 2 children under UnderDeck,
				// cardBaseCount is 3 and the width factor is 1 - 0.075 = 0.925, applied to x only.
				// The lookup goes through the glower's parent, so the glower must already sit
				// beside UnderDeck.
				float widthReduction = 1 - (0.025f * cardBaseCount);
				m_smallestGlow = Vector2.Scale(MultiResolutionConstants.SmallestDeckGlower, new Vector2(widthReduction, 1));
				m_largestGlow = Vector2.Scale(MultiResolutionConstants.LargestDeckGlower, new Vector2(widthReduction, 1));
				break;
			case GlowerType.Card:
			case GlowerType.CardSlot:
				m_smallestGlow = new Vector2(1.19f, 1.1f);
				m_largestGlow = new Vector2(1.26f, 1.15f);
				break;
			case GlowerType.Labyrinth:
				m_smallestGlow = new Vector2(1f, 1.02f);
				m_largestGlow = new Vector2(1.03f, 1.08f);
				break;
			case GlowerType.Discard:
				m_smallestGlow = new Vector2(1.3f, 1.35f);
				m_largestGlow = new Vector2(1.62f, 1.7f);
				break;
			case GlowerType.Limbo:
				m_smallestGlow = new Vector2(2.7f, 2.7f);
				m_largestGlow = new Vector2(2.9f, 2.9f);
				break;
			case GlowerType.NightmareButton:
				m_smallestGlow = new Vector2(1.35f, 1.35f);
				m_largestGlow = new Vector2(1.55f, 1.55f);
				break;
			case GlowerType.NightmareCounter:
				m_smallestGlow = new Vector2(0.9f, 0.9f);
				m_largestGlow = new Vector2(1.2f, 1.2f);
				break;
			case GlowerType.Door:
				m_smallestGlow = new Vector2(1.16f, 1.13f);
				m_largestGlow = new Vector2(1.24f, 1.2f);
				break;
			default:
				m_smallestGlow = new Vector2(1.08f, 1.08f);
				m_largestGlow = new Vector2(1.15f, 1.15f);
				break;
		}
	}
}
}
