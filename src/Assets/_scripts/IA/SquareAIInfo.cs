/*
 * Pairs a board square with its AI score, and sorts by that score.
 */
using System;

public class SquareAIInfo : IComparable<SquareAIInfo>
{

		public int CompareTo (SquareAIInfo other)
		{
				// Reversed subtraction puts higher scores first, e.g. 8 before 5.
				return other.Score - Score;
		}

		public UnityEngine.GameObject Square;
		public SquareScript Script;
		public int Score;
		public int ShipsProbability;
}
