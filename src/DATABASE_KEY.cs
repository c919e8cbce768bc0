/// <summary>
/// Keys of the local database commands; the read callback gets the key back.
/// </summary>
public enum DATABASE_KEY
{
	CREATE_GAMERECORD,
	UPDATE_GAMERECORD,
}
