/*
 * Shows a club's equipped uniform and patch in two slot widgets. One Apply overload takes raw
 * template and effect IDs and gives each slot a new timer. The other takes item objects and, for a
 * missing item, uses IDs of 0 and a new timer.
 */
using UnityEngine;

public class UserLineupViewMyClubEquipUI : UIBase
{
    [SerializeField] private TeamManageEquipSlotUI uniformUI;
    [SerializeField] private TeamManageEquipSlotUI patchUI;
    
    // Override methods.
    public override void Init()
    {
        base.Init();

        if (null != uniformUI) {
            uniformUI.Init();
        }
        if (null != patchUI) {
            patchUI.Init();
        }
    }

    // Methods.
    public static UserLineupViewMyClubEquipUI Active(UIManager uiMgr, int index, GameObject goUIParents = null)
    {
        if (null != uiMgr) {
            return uiMgr.Active<UserLineupViewMyClubEquipUI>(index, new UIResc("Lineup", "UserLineup", "UserLineupViewMyClubEquipUI"), goUIParents);
        }
        return default(UserLineupViewMyClubEquipUI);
    }

    public void Apply(int uniformTID, int uniformEffectTID, int patchTID, int patchEffectTID)
    {
        // Each slot gets a newly constructed ExpireTimer, not one taken from an item.
        ApplyUniform(uniformTID, uniformEffectTID, new ExpireTimer());
        ApplyPatch(patchTID, patchEffectTID, new ExpireTimer());
    }

    public void Apply(ItemUnitEx uniformItem, ItemUnitEx patchItem)
    {
        if (null != uniformItem) {
            ApplyUniform(uniformItem.itemTID, uniformItem.itemEffectTID, uniformItem.expireTimer);
        } else {
            ApplyUniform(0, 0, new ExpireTimer());
        }
        if (null != patchItem) {
            ApplyPatch(patchItem.itemTID, patchItem.itemEffectTID, patchItem.expireTimer);
        } else {
            ApplyPatch(0, 0, new ExpireTimer());
        }
    }

    private void ApplyUniform(int uniformTID, int uniformEffectTID, ExpireTimer timer)
    {
        if (null == uniformUI) {
            return;
        }
        // The template ID is passed in both of the first two parameters of the slot's Apply.
        uniformUI.Apply(uniformTID, uniformTID, uniformEffectTID, timer, MyClub.EquipType.Uniform);
    }

    private void ApplyPatch(int patchTID, int patchEffectTID, ExpireTimer timer)
    {
        if (null == patchUI) {
            return;
        }
        // Same call shape as the uniform slot, with the patch equip type.
        patchUI.Apply(patchTID, patchTID, patchEffectTID, timer, MyClub.EquipType.Patch);
    }
}
