using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// The user's play pattern: per hand, at-bats (total) and hits (count) in the nine strike zone
	/// areas, and batted balls by direction (0 left, 1 center, 2 right). Index 0 of directionHitBall
	/// is the user batting, 1 the user pitching.
	/// </summary>
	public class UserPlayPattern
	{
		public class LocationHotCold
		{
			public bool isPitcher;
			public bool isLeft;
			public int[] total = new int[9];
			public int[] count = new int[9];
		}

		public class DirectionHitBall
		{
			public int[] direction = new int[3];
		}

		public List<LocationHotCold> locationHotCold { get; private set; }
		public DirectionHitBall[] directionHitBall { get; private set; }

		public UserPlayPattern()
		{
			locationHotCold = new List<LocationHotCold>();
			directionHitBall = new DirectionHitBall[2];
			for (int i = 0; i < directionHitBall.Length; ++i)
			{
				directionHitBall[i] = new DirectionHitBall();
			}
		}

		LocationHotCold FindHotCold(bool isPitcher, bool isLeft)
		{
			foreach (LocationHotCold value in locationHotCold)
			{
				if (value.isPitcher == isPitcher && value.isLeft == isLeft)
					return value;
			}

			LocationHotCold hotCold = new LocationHotCold();
			hotCold.isPitcher = isPitcher;
			hotCold.isLeft = isLeft;
			locationHotCold.Add(hotCold);
			return hotCold;
		}

		public void SetHotColdCount(bool isPitcher, bool isLeft, int[] totals, int[] counts)
		{
			LocationHotCold hotCold = FindHotCold(isPitcher, isLeft);
			System.Array.Copy(totals, hotCold.total, 9);
			System.Array.Copy(counts, hotCold.count, 9);
		}

		/// <summary>
		/// Counts one at-bat ended on a pitch in the area; isHit adds it to the hits of that zone.
		/// Pitches outside the strike zone are not counted.
		/// </summary>
		public void AddHotCold(bool isPitcher, bool isLeft, strikezoneArea area, bool isHit)
		{
			int zone = (int)area - (int)strikezoneArea.top_left;
			if (zone < 0 || 9 <= zone)
				return;

			LocationHotCold hotCold = FindHotCold(isPitcher, isLeft);
			hotCold.total[zone] += 1;
			if (isHit)
				hotCold.count[zone] += 1;
		}

		public void AddDirection(bool isPitcher, int direction)
		{
			if (direction < 0 || 3 <= direction)
				return;

			directionHitBall[isPitcher ? 1 : 0].direction[direction] += 1;
		}

		/// <summary>
		/// Share of batted balls going to the direction, 0 when none was hit.
		/// </summary>
		public float GetDirectionRatio(bool isPitcher, int direction)
		{
			int[] values = directionHitBall[isPitcher ? 1 : 0].direction;
			int sum = values[0] + values[1] + values[2];
			return (0 < sum) ? (float)values[direction] / sum : 0f;
		}

		/// <summary>
		/// Hits over at-bats per zone, for one hand or (isLeft null) both.
		/// </summary>
		public void GetHotColdRatio(bool isPitcher, bool? isLeft, ref float[] ratio)
		{
			int[] total = new int[9];
			int[] count = new int[9];
			foreach (LocationHotCold value in locationHotCold)
			{
				if (value.isPitcher != isPitcher)
					continue;
				if (isLeft.HasValue && value.isLeft != isLeft.Value)
					continue;

				for (int i = 0; i < 9; ++i)
				{
					total[i] += value.total[i];
					count[i] += value.count[i];
				}
			}

			for (int i = 0; i < 9 && i < ratio.Length; ++i)
			{
				ratio[i] = (0 < total[i]) ? (float)count[i] / total[i] : 0f;
			}
		}

		public object Clone()
		{
			UserPlayPattern clone = new UserPlayPattern();
			foreach (LocationHotCold value in locationHotCold)
			{
				clone.SetHotColdCount(value.isPitcher, value.isLeft, value.total, value.count);
			}
			for (int i = 0; i < directionHitBall.Length; ++i)
			{
				System.Array.Copy(directionHitBall[i].direction, clone.directionHitBall[i].direction, 3);
			}
			return clone;
		}
	}
}
