/// <summary>
/// A scene's packet handler: Initialize registers its receive callbacks for the scene, Destroy
/// hands reception back.
/// </summary>
public interface IProtocol
{
	bool Initialize(IScene obj);
	void Destroy();
}
