/// <summary>
/// The desert scene's panels: as GUIManager, with the desert level keys.
/// </summary>
public class GUIManager2 : GUIManager {

	protected override string playedLevelKey { get { return "StartJeepDesertLevel"; } }

	protected override string completedLevelKey { get { return "JeepDesertLevelCompleted"; } }
}
