/*
 * Sets a RectTransform's anchors from Screen.safeArea once, at Start. With isSafeArea set, the
 * anchors become the safe rect as fractions of the screen. Otherwise, they are the full screen
 * expressed relative to the safe rect, so a child of a safe-area-sized parent stretches to the
 * screen edges.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class SafeArea : MonoBehaviour
{
    public class SafeAreaAnchor
    {
        public SafeAreaAnchor(Vector2 min, Vector2 max)
        {
            this.anchorMin = min;
            this.anchorMax = max;
        }

        public Vector2  anchorMin { get; private set; }
        public Vector2  anchorMax { get; private set; }
    }

    [SerializeField] 
    bool isSafeArea;

    [SerializeField] 
    RectTransform rectTransform;

    /// <summary>
    /// The screen size is read once, when the component is created.
    /// </summary>
    Vector2 screen = new Vector2(Screen.width, Screen.height);

    private bool isValid
    {
        get { return true; }
    }

    void Start()
    {
        if(!this.isValid)
        {
            return;
        }

        if (null == this.rectTransform)
        {
            // RequireComponent guarantees that this lookup finds a RectTransform.
            this.rectTransform = GetComponent<RectTransform>();
        }

        this.Apply();
    }

    void Apply()
    {
        var anchor = this.GetAnchor(this.isSafeArea);
        this.rectTransform.anchorMin = anchor.anchorMin;
        this.rectTransform.anchorMax = anchor.anchorMax;
    }

    SafeAreaAnchor GetAnchor(bool isSafeArea)
    {
        Rect safeArea = Screen.safeArea;

        Vector2 anchorMin, anchorMax;
        if (isSafeArea)
        {
            // For a 1000x2000 screen with a safe area at (0,100) of size 1000x1800, the anchors
            // are min (0,0.05) and max (1,0.95).
            anchorMin.x = safeArea.x / this.screen.x;
            anchorMin.y = safeArea.y / this.screen.y;

            anchorMax.x = (safeArea.x + safeArea.width) / this.screen.x;
            anchorMax.y = (safeArea.y + safeArea.height) / this.screen.y;
        }
        else
        {
            // With the same numbers, min is (0,-0.056) and max is (1,1.056), which extends past
            // the safe area to the screen.
            anchorMin.x = -(safeArea.x / safeArea.width);
            anchorMin.y = -(safeArea.y / safeArea.height);

            anchorMax.x = (this.screen.x - safeArea.x) / safeArea.width;
            anchorMax.y = (this.screen.y - safeArea.y) / safeArea.height;
        }
        return new SafeAreaAnchor(anchorMin, anchorMax);
    }
}
