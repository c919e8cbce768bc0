using UnityEngine;

namespace MyClub
{
    /// <summary>
    /// A card's training: the exp gathered toward the next training and how many trainings it had.
    /// The exp a training needs comes from the training table by card kind and count.
    /// </summary>
    public class Training
    {
        public Training(int cardTID, int cardKindTID)
        {
            this.cardTID = cardTID;
            this.cardKindTID = cardKindTID;
        }

        public int cardTID { get; private set; }
        public int cardKindTID { get; private set; }
        public int exp { get; private set; }
        public int count { get; private set; }
        /// <summary>
        /// Extra exp from a hired trainer, as a fraction: 0.1 adds a tenth.
        /// </summary>
        public double staffExpUpRate { get; private set; }

        public int maxExp { get { return MyClubTrainingTBL.GetMaxExp(cardKindTID, count); } }
        public float expRate { get { return GetExpRate(exp); } }
        public int expPercnet { get { return Mathf.FloorToInt(expRate * 100f); } }
        public bool isAbleTraining { get { return 0 < maxExp && maxExp <= exp; } }
        /// <summary>
        /// Once no further training is defined for the kind, the card can only be upgraded.
        /// </summary>
        public bool isAbleUpgrade { get { return 0 >= maxExp; } }

        public void Build(int exp, int count)
        {
            this.exp = exp;
            this.count = count;
        }

        public void SetExp(int exp)
        {
            this.exp = exp;
        }

        public void SetCount(int count)
        {
            this.count = count;
        }

        public void AddExp(int addExp)
        {
            exp += (int)System.Math.Round(addExp * (1.0 + staffExpUpRate));
        }

        public float GetExpRate(int exp)
        {
            int max = maxExp;
            return (0 >= max) ? 0f : Mathf.Clamp01((float)exp / max);
        }

        public void SetStaffExpUp(double rate)
        {
            staffExpUpRate = rate;
        }

        public void OnUpgrade(int cardTID, int cardKindTID)
        {
            this.cardTID = cardTID;
            this.cardKindTID = cardKindTID;
        }

        public void Reset()
        {
            exp = 0;
            count = 0;
        }
    }
}
