/// <summary>
/// A generic holder for UIBase types, whose Init, Clear and SetActive do nothing.
/// </summary>
public class UIAttach<T> where T : UIBase
{
    // Init
    public void Init()
    { 
    }

    public void Clear()
    { 
    }

    public void SetActive(bool value)
    { 
    }
}
