/*
 * Builds one fixed set of layout values for cards, windows and effects from the device's
 * orientation and screen size at the moment the class is first touched. Every public field picks a
 * portrait or landscape variant through isPortrait, and a few are derived from the rounded
 * width-to-height ratio. Because all fields are static and initialised once, a later rotation or
 * resize does not change them.
 */
using UnityEngine;

namespace Common.MultiResolution
{
    /// <summary>
    /// Class <see cref="MultiResolutionConstants"/> contains values that are constant, which makes game responsive for every screen resolution and size (aspect ratio).
    /// </summary>
    public static class MultiResolutionConstants
    {
        /// <summary>
        /// Static field initialisers run in textual order, so this field and the ones below must
        /// stay above any initialiser that reads them, or those initialisers would see 0 or false.
        /// </summary>
        private static float HIGHEST_SCREEN_RATIO = 1.78f;
        /// <summary>
        /// Taken from DeviceInfo once, so the first access to any field here needs
        /// DeviceInfo.Instance to be available.
        /// </summary>
        private static bool isPortrait = DeviceInfo.Instance.Orientation == Orientation.Portrait;
        private static float screenWidth = DeviceInfo.Instance.ScreenSize.x;
        private static float screenHeight = DeviceInfo.Instance.ScreenSize.y;
        /// <summary>
        /// Width over height rounded to hundredths, e.g. 1920 by 1080 gives 1.78 and 1024 by 768
        /// gives 1.33.
        /// </summary>
        private static float invertedScreenRatio = Mathf.Round(screenWidth / screenHeight * 100f) / 100f;

        /// <summary>
        /// Quadratic in the distance from 1.78, peaking at -500. A 1.78 screen gives -500, while
        /// 1.33 gives -750 times 0.2025 minus 500, about -651.9, so the value drops further as the
        /// ratio moves away in either direction.
        /// </summary>
        private static float tutorialWindowIsLowerLandscapeModifier = -750f * Mathf.Pow(invertedScreenRatio - HIGHEST_SCREEN_RATIO, 2f) - 500f;

        #region Sizes
        private static readonly Vector2 LARGE_CARD_PORTRAIT = new Vector2(445f, 682f);
        private static readonly Vector2 LARGE_CARD_LANDSCAPE = new Vector2(330f, 505f);
        private static readonly Vector2 MEDIUM_CARD_PORTRAIT = new Vector2(340f, 520f);
        private static readonly Vector2 MEDIUM_CARD_LANDSCAPE = new Vector2(255f, 390f);
        private static readonly Vector2 SMALL_CARD_PORTRAIT = new Vector2(300f, 460f);
        private static readonly Vector2 SMALL_CARD_LANDSCAPE = new Vector2(225f, 345f);
        #endregion

        #region Cards Sizes
        /// <summary>
        /// Each card size picks the portrait or landscape pair once; the landscape sizes are
        /// smaller than the portrait ones in both dimensions.
        /// </summary>
        public static readonly Vector2 LargeCardSize = isPortrait ? LARGE_CARD_PORTRAIT : LARGE_CARD_LANDSCAPE;
        public static readonly Vector2 MediumCardSize = isPortrait ? MEDIUM_CARD_PORTRAIT : MEDIUM_CARD_LANDSCAPE;
        public static readonly Vector2 SmallCardSize = isPortrait ? SMALL_CARD_PORTRAIT : SMALL_CARD_LANDSCAPE;
        #endregion

        #region Main Menu Logo Modifier
        public static readonly Vector3 MainMenuLogoModifier = isPortrait ? new Vector3(0f, -300f, 0f) : new Vector3(0f, 0f, 0f);
        #endregion
        
        #region PopUp Window
        public static readonly Vector3 GenericPanelScale = new Vector3(1f, 1f, 1f) * (isPortrait ? 1f : 0.72f);
        #endregion

        #region Tutorial Window
        public static readonly Vector3 TutorialWindowScale = new Vector3(1f, 1f, 1f) * (isPortrait ? 1f : 0.8f);
        public static readonly Vector2 TutorialWindowOffSet = isPortrait ? new Vector2(0f, 200f) : new Vector2(0f, 320f);
        public static readonly float TutorialWindowWidth = isPortrait ? 1280 : 1800;
        /// <summary>
        /// Portrait uses a fixed -1100 on y, while landscape uses the ratio-based value computed
        /// above.
        /// </summary>
        public static readonly Vector2 TutorialWindowIsLower = new Vector2(0f, isPortrait ? -1100f : tutorialWindowIsLowerLandscapeModifier);
        #endregion

        #region Nightmare And Prophesy Window
        /// <summary>
        /// Scales the reference screen size per axis, e.g. landscape keeps 90% of its width and 75%
        /// of its height.
        /// </summary>
        public static readonly Vector2 NightmareWindowSize = Vector2.Scale(DeviceInfo.Instance.REFERENCE_SCREEN_SIZE, (isPortrait ? new Vector2(1f, 1.2f) : new Vector2(0.9f, 0.75f)));
        public static readonly float NightmareWindowPositionModifier = isPortrait ? -445 : -200;
        public static readonly Vector3 NightmareComponentsScale = new Vector3(1f, 1f, 1f) * (isPortrait ? 1f : 0.95f);
        public static readonly Vector3 NightmareChoicesScale =  new Vector3(1f, 1f, 1f) * (isPortrait ? 1f : 0.85f);
        public static readonly Vector3 NightmareArmScale = isPortrait ? new Vector3(1f, 0.9f, 1f) : new Vector3(1f, 0.8f, 1f);
        public static readonly Vector2 NightmareChoicesAnchorMin = isPortrait ? new Vector2(0.2f,0.36f) : new Vector2(0.15f, 0.375f); 
        public static readonly Vector2 NightmareChoicesAnchorMax = isPortrait ? new Vector2(0.8f, 0.56f) : new Vector2(0.85f, 0.575f);
        public static readonly Vector3 NightmareSmokeScale = isPortrait ? new Vector3(1f,1f,1f) : new Vector3(1f, 1.4f, 1f);

        public static readonly Vector2 ProphecyWindowSize = isPortrait ? new Vector2(2000f, 950f) : new Vector2(1500f, 720f);
        /// <summary>
        /// The portrait branch uses the size cached from DeviceInfo, while the landscape branch
        /// reads Unity's Screen size at initialisation time.
        /// </summary>
        public static readonly Vector2 ProphecyWindowPosition = isPortrait ? new Vector2(screenWidth * 0.99f, screenHeight * 0.13f) : new Vector2(Screen.width * 0.97f, Screen.height * 0.16f);

        public static readonly Vector2 ProphecySlotsAnchorMin = isPortrait ? new Vector2(0.05f, 0.26f) : new Vector2(0f, 0.26f);
        public static readonly Vector2 ProphecySlotsAnchorMax = isPortrait ? new Vector2(0.95f, 0.83f) : new Vector2(1f, 0.82f);
        public static readonly int ProphecySlotsLeftPadding = isPortrait ? -5 : 70;
        public static readonly float ProphecySlotsSpacing = isPortrait ? 15 : 10;
        public static readonly Vector3 ProphecyLastSlotPositionModifier = isPortrait ? Vector3.zero : new Vector3(-30f, 20f, 0f);
        #endregion

        #region Discard Window
        public static readonly Vector2 DiscardWindowSize = isPortrait ? new Vector2(1700f, 2500f) : new Vector2(1100f, 1600f);
        public static readonly int DiscardCellFontSize = isPortrait ? 200 : 160;
        #endregion
       
        #region Cards Logics
        public static readonly float OscillatorBaseDistance = isPortrait ? 100 : 75;
        public static readonly float DropDistanceModifier = isPortrait ? 0.05f : 0.04f;

        public static readonly Vector2 SmallestDeckGlower = isPortrait ? new Vector2(1.29f, 1.09f) : new Vector2(1.33f, 1.11f);
        public static readonly Vector2 LargestDeckGlower = isPortrait ? new Vector2(1.35f, 1.15f) : new Vector2(1.38f, 1.16f);
        #endregion

        #region Labyrinth Modifier
        /// <summary>
        /// Picks the x component of DeviceInfo's screen ratio in portrait and the y component in
        /// landscape.
        /// </summary>
        public static readonly float LabyrinthModifierRatio = isPortrait ? DeviceInfo.Instance.ScreenRatio.x : DeviceInfo.Instance.ScreenRatio.y;
        #endregion

        #region Stars Lining Method
        /// <summary>
        /// The landscape radius grows with the ratio, e.g. 1024 times 1.78 gives 1822.72.
        /// </summary>
        public static readonly float StarsParticlesSystemRadius = isPortrait ? DeviceInfo.Instance.REFERENCE_SCREEN_SIZE.y : 1024f * invertedScreenRatio;
        #endregion

        #region Flying Nightmare Modifier
        public static readonly float FlyingNightmareLeftValueModifier = isPortrait ? 0.15f : 0.05f;
        public static readonly float FlyingNightmareRightValueModifier = isPortrait ? 0.55f : 0.65f;
        #endregion

        #region PopUp Panel 
        /// <summary>
        /// Each range holds its min in x and its max in y; in landscape the second range is the
        /// first one mirrored around zero.
        /// </summary>
        public static readonly Vector2 FirstRandomRange = isPortrait ? new Vector2(-45f, 45f) : new Vector2(20f, 160f);
        public static readonly Vector2 SecondRandomRange = isPortrait ? new Vector2(-225f, -135f) : new Vector2(-160f, -20f);
        #endregion

    }
}
