using System.Collections.Generic;

namespace Net
{
    /// <summary>
    /// E_CARDPACK_OPEN: the cards a pack gave.
    /// </summary>
    public class CardPackOpen
    {
        public List<PlayerBase> cardList = new List<PlayerBase>();
    }
}
