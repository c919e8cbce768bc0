/*
 * Toggle for the user's away or home side. Apply shows the marker and label for the given side and
 * stores it, and OnClickSwapField flips the stored side and reports the new one through
 * onClickSwapField.
 */
using UnityEngine;
using Lorrotix.UI;

public class QuickMatchFieldSelectUI : UIBase
{
    [SerializeField]
    private UIButton button_Select;
    [SerializeField]
    private UISprite sprite_Away;
    [SerializeField]
    private UISprite sprite_Home;
    [SerializeField]
    private UILabel label_Field;

    private FieldType fieldType;

    public System.Action<FieldType> onClickSwapField;

    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// The sprites are crossed: Away shows sprite_Home and right-aligns the label, while Home shows
    /// sprite_Away and left-aligns it. Any other value, such as Max, leaves both sprites hidden and
    /// the label unchanged.
    /// </summary>
    public void Apply(FieldType fieldType)
    {
        this.fieldType = fieldType;
        UIUtil.SetActive(this.sprite_Away, false);
        UIUtil.SetActive(this.sprite_Home, false);

        switch (fieldType)
        {
            case FieldType.Away:
                {
                    UIUtil.SetActive(this.sprite_Home, true);
                    UIUtil.SetText(this.label_Field, 920008);

                    if (null != this.label_Field)
                    {
                        this.label_Field.alignment = TextAnchor.MiddleRight;
                    }
                }
                break;

            case FieldType.Home:
                {
                    UIUtil.SetActive(this.sprite_Away, true);
                    UIUtil.SetText(this.label_Field, 920007);

                    if (null != this.label_Field)
                    {
                        this.label_Field.alignment = TextAnchor.MiddleLeft;
                    }
                }
                break;
        }
    }

    public void OnClickSwapField()
    {
        // Max means no side has been applied, so the click is ignored. Otherwise Home becomes Away
        // and anything else becomes Home. The sprites and label are not redrawn here; they change
        // only through Apply.
        if (this.fieldType == FieldType.Max)
        {
            return;
        }

        this.fieldType = this.fieldType == FieldType.Home ? FieldType.Away : FieldType.Home;

        if (this.onClickSwapField != null)
        {
            this.onClickSwapField(this.fieldType);
        }
    }
}
