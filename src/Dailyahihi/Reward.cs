using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Dailyahihi
{  [System.Serializable]
   public class Reward
    {    public string unit;
        /// <summary>
        /// Serializable, so the unit, amount and sprite can be edited in inspector lists.
        /// </summary>
        public int reward;
        public Sprite sprite;
    }
}
