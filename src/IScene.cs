/// <summary>
/// A scene root or sub-scene that answers the back key and moves between its sub-scenes.
/// </summary>
public interface IScene
{
	bool OnBack();
	bool OnMove(int subScene, int subTab);
}
