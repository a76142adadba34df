namespace Common
{
	/// <summary>
	/// Settings of the match about to be played, handed from the main menu to the game scene.
	/// Lazy singleton, like GameEventManager.
	/// </summary>
	public class GameSettings
	{
		private static GameSettings m_instance;

		private GameSettings () {}

		public static GameSettings Instance
		{
			get {
				if (m_instance == null) {
					m_instance = new GameSettings ();
				}
				return m_instance;
			}
		}

		/// <summary>
		/// Set by the main menu's New game, Continue and Tutorial buttons.
		/// </summary>
		public bool IsTutorial { get; set; }

		/// <summary>
		/// The tutorial's current step, published by GameState.IncrementTutorialFlow.
		/// </summary>
		public int TutorialFlowProgress { get; set; }
	}
}
