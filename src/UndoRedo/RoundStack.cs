/*
 * Fixed-capacity stack storage: the constructor allocates an array of the given capacity and
 * records that capacity.
 */
using System;

namespace UndoRedo
{
	[Serializable]
	public class RoundStack<T>
	{
		private T[] items;
		private int top;
		private int bottom;

		public bool IsFull { get; }
		public int Count { get; }
		public int Capacity { get; }

		public RoundStack(int capacity)
		{
			items = new T[capacity];
			Capacity = capacity;
		}
	}
}
