/*
 * Enumerates alarm kinds, button IDs, button layouts and text layouts for the alarm box.
 */
using UnityEngine;

namespace AlarmBox {
    public enum AlarmType { None = 0, Mission, Invite }
    public enum ButtonID { Ok = 0, Cancel }
    public enum ButtonType { None = 0, Ok, OkCancel }
    public enum TextType { OnlyText = 0, IconText }
}
