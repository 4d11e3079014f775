/*
 * A memento that keeps a getter, a setter and one value of type TValue for a target.
 */
using System;
using UndoRedo;

namespace EnOceanTools.Data
{
	[Serializable]
	public class ValueMemento<TTarget, TValue> : IMemento<TTarget>
	{
		private readonly Func<TTarget, TValue> getter;
		private readonly Action<TTarget, TValue> setter;
		private readonly TValue value;

		public TValue Value
		{
			get;
		}
	}
}
