/*
 * Fills an item slot from an item TID: looks the item up in ItemTBL, takes its icon from the
 * ItemIcon atlas and writes the label in the form NameType picks. The ItemUnit and money overloads
 * only turn their input into a TID and a count. SetEmpty is the opposite state, hiding icon and
 * label and showing the message.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace Unit
{
	/// <summary>
	/// An item icon with its name and count, or an empty slot with a message.
	/// </summary>
	public class UnitItemUI : UIBase
	{
		/// <summary>
		/// How the label shows the item: its name, its count, or both.
		/// </summary>
		public enum NameType
		{
			/// <summary>
			/// With name "Ball" and count text "3": NAME shows "Ball", COUNT "3", xCOUNT "x3",
			/// NAMExCOUNT "Ball x3", NAMELINEXCOUNT "Ball" and "x3" on a second line, and the last
			/// value "Ball x3" wrapped in italic tags.
			/// </summary>
			NAME,
			COUNT,
			xCOUNT,
			NAMExCOUNT,
			NAMELINEXCOUNT,
			NAMEXCOUNTITARICFORCED,
		}

		[SerializeField] private Image imgIcon = null;
		[SerializeField] private Text txtName = null;
		[SerializeField] private GameObject goEmpty = null;
		[SerializeField] private Text txtEmpty = null;

		public void Apply(ItemUnit itemUnit, NameType nameType = NameType.NAME)
		{
			// A null unit leaves the slot as it was.
			if (null == itemUnit)
				return;

			Apply(itemUnit.itemTID, itemUnit.itemCount, nameType);
		}

		public void Apply(MoneyType moneyType, long count = 0, NameType nameType = NameType.COUNT)
		{
			Apply(Manage.Utility.GetMoneyItemTID(moneyType), count, nameType);
		}

		public void Apply(int itemTID, long count = 0, NameType nameType = NameType.NAME)
		{
			ItemData data = ItemTBL.GetData(itemTID);

			// Undoes what SetEmpty hid before the slot is filled.
			UIUtil.SetActive(goEmpty, false);
			UIUtil.SetActive(imgIcon, true);
			UIUtil.SetActive(txtName, true);

			SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "ItemIcon");
			// An unknown TID still shows the slot, with no sprite and an empty name.
			UIUtil.SetImage(imgIcon, atlas, (null != data) ? data.itemIcon : string.Empty);

			string name = (null != data) ? data.itemName : string.Empty;
			string countText = Manage.Utility.GetMoneyText(count);
			switch (nameType)
			{
				case NameType.NAME:
					UIUtil.SetText(txtName, name);
					break;
				case NameType.COUNT:
					UIUtil.SetText(txtName, countText);
					break;
				case NameType.xCOUNT:
					UIUtil.SetText(txtName, "x" + countText);
					break;
				case NameType.NAMExCOUNT:
					UIUtil.SetText(txtName, "{0} x{1}", name, countText);
					break;
				case NameType.NAMELINEXCOUNT:
					UIUtil.SetText(txtName, "{0}\nx{1}", name, countText);
					break;
				case NameType.NAMEXCOUNTITARICFORCED:
					UIUtil.SetText(txtName, "<i>{0} x{1}</i>", name, countText);
					break;
			}
		}

		/// <summary>
		/// An empty slot: no icon, only the message.
		/// </summary>
		public void SetEmpty(string msg)
		{
			UIUtil.SetActive(imgIcon, false);
			UIUtil.SetActive(txtName, false);
			UIUtil.SetActive(goEmpty, true);
			UIUtil.SetText(txtEmpty, msg);
		}
	}
}
