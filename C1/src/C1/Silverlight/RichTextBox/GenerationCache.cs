/*
 * Caches a computed value and recomputes it on read whenever the supplied generation number
 * differs from the one seen at the last computation; the first value is computed in the
 * constructor.
 */
using System;

namespace C1.Silverlight.RichTextBox
{
	internal class GenerationCache<T>
	{
		public GenerationCache(Func<T> calcValue, Func<uint> getGeneration)
		{
			_getGeneration = getGeneration;
			_calcValue = calcValue;
			_generation = _getGeneration();
			_value = _calcValue();
		}

		private T _value;
		private uint _generation;
		private Func<T> _calcValue;
		private Func<uint> _getGeneration;

		public T Value
		{
			get
			{
				uint newGeneration = _getGeneration();
				if (_generation != newGeneration)
				{
					_generation = newGeneration;
					_value = _calcValue();
				}
				return _value;
			}
		}
	}
}
