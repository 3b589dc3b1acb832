// Stand-in for the Cover Shooter asset's player controller: only the field the game's scripts use.
using UnityEngine;

namespace CoverShooter
{
    public class PlayerController : MonoBehaviour
    {
        public GameObject charactercontrols;
    }
}
