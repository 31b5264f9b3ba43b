/*
 * A value pairing modifier keys with a key, with equality and hashing on both fields so it can
 * serve as a dictionary key.
 */
using System;
using System.Windows.Input;

namespace C1.Silverlight.RichTextBox
{
	internal struct Shortcut
	{
		#region Constructor

		public Shortcut(ModifierKeys modifier, Key key)
		{
			Modifier = modifier;
			Key = key;
		}

		#endregion

		#region Fields

		public ModifierKeys Modifier;
		public Key Key;

		#endregion

		#region overriden System.Object method

		public override int GetHashCode()
		{
			// Shift binds tighter than XOR, so the key is shifted two bits left before mixing with
			// the modifier bits.
			return (int)Modifier ^ (int)Key << 2;
		}

		public override bool Equals(object obj)
		{
			try
			{
				// Unboxing any object that is not a Shortcut throws InvalidCastException, which is
				// caught so the result is false.
				Shortcut s = (Shortcut)obj;
				return this == s;
			}
			catch (InvalidCastException)
			{
			}
			return false;
		}

		#endregion

		#region Eual operators

		public static bool operator ==(Shortcut s1, Shortcut s2)
		{
			return s1.Modifier == s2.Modifier && s1.Key == s2.Key;
		}

		public static bool operator !=(Shortcut s1, Shortcut s2)
		{
			return !(s1 == s2);
		}

		#endregion
	}
}
