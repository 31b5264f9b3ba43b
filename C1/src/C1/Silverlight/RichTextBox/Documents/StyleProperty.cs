using System;

namespace C1.Silverlight.RichTextBox.Documents
{
	/// <summary>
	/// Use for links between network name and property when marshalling.
	/// </summary>
	public class StyleProperty
	{
        /// <summary>
        /// Get indication if property is inherited.
        /// </summary>
        public bool Inherited { get; private set; }

        /// <summary>
        /// Create <see cref="StyleProperty"/>.
        /// </summary>
        /// <param name="defaultValue">Default value for the property.</param>
		public StyleProperty(object defaultValue)
		{
			this._defaultValue = defaultValue;
            Inherited = true;
		}

        /// <summary>
        /// Create <see cref="StyleProperty"/> with indication whether property
        /// should be inherited by child text elements.
        /// </summary>
        /// <param name="defaultValue">Default value for the property.</param>
        /// <param name="inherited">Indicates whether the property is inherited.</param>
        public StyleProperty(object defaultValue, bool inherited)
        {
            this._defaultValue = defaultValue;
            Inherited = inherited;
        }

        /// <summary>
        /// The default value is stored in encoded form; DefaultValue decodes it on read while
        /// CodedDefaultValue returns it as stored.
        /// </summary>
        internal StyleProperty(object defaultValue, Func<object, object> encode, Func<object, object> decode)
        {
            this._defaultValue = encode(defaultValue);
            Encode = encode;
            Decode = decode;
            Inherited = true;
        }

        internal StyleProperty(object defaultValue, Func<object, object> encode, Func<object, object> decode, bool inherited)
        {
            this._defaultValue = encode(defaultValue);
            Encode = encode;
            Decode = decode;
            Inherited = inherited;
        }

		private object _defaultValue;

		public object DefaultValue
		{
            get
            {
                // Properties built without an encoder keep the raw default.
                if (Decode == null)
                {
                    return _defaultValue;
                }
                else
                {
                    return Decode(_defaultValue);
                }
            }
		}

		internal Func<object, object> Encode { get; private set; }

		internal Func<object, object> Decode { get; private set; }

		internal object CodedDefaultValue
		{
			get { return _defaultValue; }
		}

		/// <summary>
		/// Adapts typed encode and decode functions to object signatures; the encoded form is boxed
		/// uint, and decode throws if handed anything else.
		/// </summary>
		internal static StyleProperty Create<Type>(object defaultValue, Func<Type, uint> encode, Func<uint, Type> decode)
		{
			return new StyleProperty(
				defaultValue,
				o => encode((Type)o),
				o => decode((uint)o)
			);
		}
	}
}
