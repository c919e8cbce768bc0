/*
 * Declares the Ground class in the Match namespace; it has no members.
 */
using UnityEngine;

namespace Match
{
    public class Ground
    {

    }
}
