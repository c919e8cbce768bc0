/*
 * Lists card grades from Rookie 0 to Event 5, with Max 6 as the count, and card selection roles.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Card
{
    public enum CardType { Rookie = 0, Veteran, Elite, Star, Legend, Event, Max }
    public enum SelectType { None = 0, Dest, Src }
}
