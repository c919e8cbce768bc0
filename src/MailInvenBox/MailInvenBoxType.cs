/*
 * Main tab and inventory tab selectors for the mail and inventory box.
 */
using UnityEngine;

namespace MailInvenBox
{
    public enum MainTab { Mail, Inven }
    public enum InvenTab { All, MyClub, League, Common }
}
