/*
 * Fills parameter values into a byte template, and writes received bytes back into variables and
 * screen objects. Each ProcessValue overload walks the parameters in order, picks the source value
 * and encodes it by ParameterType. It then either replaces a text placeholder or overwrites bytes
 * at an integer offset. The static overload also sets aside parameters that name a custom control.
 * UpdateObjectWithData goes the other way, decoding bytes with ConvertValueToInt or
 * ConvertValueToString and storing the result on an SCSystemVariable or SCObject.
 */
using System;
using System.Net.Sockets;
using System.Management;
using System.Collections.Generic;

namespace scdesigner
{
	/// <summary>
	/// This class defines a SCValueProcessor object.
	/// </summary>
	public class SCValueProcessor
	{
		/// <summary>
		/// lock(this) serializes calls on one processor instance, since each parameter's Value is
		/// briefly overwritten during the loop; the static overload below takes no lock.
		/// </summary>
		public byte[] ProcessValue(byte[] val, SCParameter[] parameter, int ObjectValue)
		{             
			lock (this)
			{
				byte[] value = null;
				int int_value = 0;
				object save = null;

				// A null parameter array returns the template untouched.
				if (parameter != null) {
				
					for (int k = 0; k < parameter.Length; k++) {		

						// The stored Value is saved here and put back in the finally block,
						// because the Byte, Word and Long branches overwrite it with the resolved
						// number. Exceptions from parsing or lookup are not caught and reach the
						// caller after the restore.
						save = parameter[k].Value;
						try {
									
						if (parameter[k].ValueType == ParameterType.String) {

							// The source is the caller's ObjectValue when the Label is "[Value]"
							// or the Value is "%Value%". For any other %...% text it is the Int of
							// the variable FindSystemVariable returns for that whole text, and
							// otherwise it is the Value as typed. String and Decimal then emit the
							// decimal text in Encoding.Default.
							if( parameter[k].Label.Equals("[Value]") || ( parameter[k].Value.ToString().StartsWith("%") && parameter[k].Value.ToString().EndsWith("%") ) )
							{
								if( (parameter[k].Value.ToString().Equals("%Value%")) || (parameter[k].Label.Equals("[Value]")) || parameter[k].Label.Equals("%Value%") )
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable( parameter[k].Value.ToString() ).Int;

								value = System.Text.Encoding.Default.GetBytes(int_value.ToString());
							}
							else
								value = System.Text.Encoding.Default.GetBytes(parameter[k].Value.ToString());

						} else if (parameter[k].ValueType == ParameterType.Decimal) {
						
							if( parameter[k].Label.Equals("[Value]") || ( parameter[k].Value.ToString().StartsWith("%") && parameter[k].Value.ToString().EndsWith("%") ) )
							{                               
                                if ((parameter[k].Value.ToString().Equals("%Value%")) || (parameter[k].Label.Equals("[Value]")) || parameter[k].Label.Equals("%Value%"))
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable( parameter[k].Value.ToString() ).Int;

								value = System.Text.Encoding.Default.GetBytes(int_value.ToString());
							}
							else
								value = System.Text.Encoding.Default.GetBytes(parameter[k].Value.ToString());
						
						} else if (parameter[k].ValueType == ParameterType.Byte) {

							value = new byte[1];

							if( parameter[k].Label.Equals("[Value]") || ( parameter[k].Value.ToString().StartsWith("%") && parameter[k].Value.ToString().EndsWith("%") ) )
							{
								if( (parameter[k].Value.ToString().Equals("%Value%")) || (parameter[k].Label.Equals("[Value]")) || parameter[k].Label.Equals("%Value%") )
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable( parameter[k].Value.ToString() ).Int;
							
								parameter[k].Value = int_value;																
							}
							
							// Byte accepts 0 to 255; larger or negative numbers make
							// Convert.ToByte throw OverflowException.
							value = new byte[1] {System.Convert.ToByte( int.Parse(parameter[k].Value.ToString()) )};

						}

						if (parameter[k].ValueType == ParameterType.Word) {

							value = new byte[2];

							if( parameter[k].Label.Equals("[Value]") || ( parameter[k].Value.ToString().StartsWith("%") && parameter[k].Value.ToString().EndsWith("%") ) )
							{
								if( (parameter[k].Value.ToString().Equals("%Value%")) || (parameter[k].Label.Equals("[Value]")) || parameter[k].Label.Equals("%Value%") )
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable( parameter[k].Value.ToString() ).Int;
							
								parameter[k].Value = int_value;																
							}

							// Word is two bytes in BitConverter order, which is little-endian on
							// usual hardware, so 300 becomes 0x2C 0x01. Values outside -32768 to
							// 32767 throw OverflowException.
							value = System.BitConverter.GetBytes(System.Convert.ToInt16( int.Parse(parameter[k].Value.ToString()) ));

						}

						if (parameter[k].ValueType == ParameterType.Long) {
							
							value = new byte[4];

							if( parameter[k].Label.Equals("[Value]") || ( parameter[k].Value.ToString().StartsWith("%") && parameter[k].Value.ToString().EndsWith("%") ) )
							{
								if( (parameter[k].Value.ToString().Equals("%Value%")) || (parameter[k].Label.Equals("[Value]")) || parameter[k].Label.Equals("%Value%") )
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable( parameter[k].Value.ToString() ).Int;
							
								parameter[k].Value = int_value;																
							}

							// Long is four bytes from BitConverter, so 1 becomes 01 00 00 00 on a
							// little-endian machine.
							value = System.BitConverter.GetBytes(System.Convert.ToInt32( int.Parse(parameter[k].Value.ToString()) ));
						
						}
						
						if (value != null) {

							// A string placeholder replaces every occurrence in the decoded
							// template: Link's "aN0.ccc:xxx#" with ccc "5" and its [Value] xxx at
							// ObjectValue 200 becomes "aN0.5:200#" after both passes. An int
							// placeholder is a byte offset, and the value's bytes overwrite the
							// template in place, so the caller's array changes too. An offset too
							// near the end throws IndexOutOfRangeException.
							if (parameter[k].Placeholder.GetType() == typeof(string)) {	

                                string val_string = System.Text.Encoding.Default.GetString(val, 0, val.Length);
								val_string = val_string.Replace((string)parameter[k].Placeholder, System.Text.Encoding.Default.GetString(value, 0, value.Length));
                                val = System.Text.Encoding.Default.GetBytes(val_string);
							
							}
							else if (parameter[k].Placeholder.GetType() == typeof(int)) {
								for (int i = 0; i < value.Length; i++) {
									val[(int)parameter[k].Placeholder + i] = value[i];
								}
							}
						}

						} finally {
						// restore 
						parameter[k].Value = save;
						}
					}
				}
				// Returns a new array when a text placeholder was replaced, otherwise the same
				// array that was passed in.
				return val;
			}
		}
 
		/// <summary>
		/// Static version for List-based templates, with the same encoding and placement rules. A
		/// parameter whose Value text equals the Text of any custom control combo item in the
		/// project is not substituted and is handed back in RemainingParameters for the caller.
		/// </summary>
		public static byte[] ProcessValue(List<byte> val, SCParameter[] Parameters, int ObjectValue, out List<SCParameter> RemainingParameters)
		{
			RemainingParameters = new List<SCParameter>();

			byte[] value = null;
			int int_value = 0;
			object save = null;
			
			if (Parameters != null)
			{
				for (int k = 0; k < Parameters.Length; k++)
				{
					save = Parameters[k].Value;
					
					// The custom control list is fetched again for every parameter.
					List<SharedLibrary.Controls.ImageComboItem> customControlList = SCDesigner.Project.GetAllIPhoneCustomControlComboItems();
					bool skipValue = false;
					foreach (SharedLibrary.Controls.ImageComboItem item in customControlList)
					{
						if (item.Text.Equals(save.ToString()))
						{
							skipValue = true;
							break;
						}
					}

					string placeholder = Parameters[k].Placeholder.ToString();
					
					//Add custom control params
					if (skipValue)
					{
						RemainingParameters.Add(Parameters[k]);
					}
					else
					{
						try {
						if (Parameters[k].ValueType == ParameterType.String)
						{
							if (Parameters[k].Label.Equals("[Value]") || (Parameters[k].Value.ToString().StartsWith("%") && Parameters[k].Value.ToString().EndsWith("%")))
							{
								if ((Parameters[k].Value.ToString().Equals("%Value%")) || (Parameters[k].Label.Equals("[Value]")) || Parameters[k].Label.Equals("%Value%"))
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable(Parameters[k].Value.ToString()).Int;

								value = System.Text.Encoding.Default.GetBytes(int_value.ToString());
							}
							else
								value = System.Text.Encoding.Default.GetBytes(Parameters[k].Value.ToString());

						}
						else if (Parameters[k].ValueType == ParameterType.Decimal)
						{

							if (Parameters[k].Label.Equals("[Value]") || (Parameters[k].Value.ToString().StartsWith("%") && Parameters[k].Value.ToString().EndsWith("%")))
							{
								if ((Parameters[k].Value.ToString().Equals("%Value%")) || (Parameters[k].Label.Equals("[Value]")) || Parameters[k].Label.Equals("%Value%"))
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable(Parameters[k].Value.ToString()).Int;

								value = System.Text.Encoding.Default.GetBytes(int_value.ToString());
							}
							else
								value = System.Text.Encoding.Default.GetBytes(Parameters[k].Value.ToString());

						}
						else if (Parameters[k].ValueType == ParameterType.Byte)
						{

							value = new byte[1];

							if (Parameters[k].Label.Equals("[Value]") || (Parameters[k].Value.ToString().StartsWith("%") && Parameters[k].Value.ToString().EndsWith("%")))
							{
								if ((Parameters[k].Value.ToString().Equals("%Value%")) || (Parameters[k].Label.Equals("[Value]")) || Parameters[k].Label.Equals("%Value%"))
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable(Parameters[k].Value.ToString()).Int;

								Parameters[k].Value = int_value;
							}

							value = new byte[1] { System.Convert.ToByte(int.Parse(Parameters[k].Value.ToString())) };

						}

						if (Parameters[k].ValueType == ParameterType.Word)
						{

							value = new byte[2];

							if (Parameters[k].Label.Equals("[Value]") || (Parameters[k].Value.ToString().StartsWith("%") && Parameters[k].Value.ToString().EndsWith("%")))
							{
								if ((Parameters[k].Value.ToString().Equals("%Value%")) || (Parameters[k].Label.Equals("[Value]")) || Parameters[k].Label.Equals("%Value%"))
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable(Parameters[k].Value.ToString()).Int;

								Parameters[k].Value = int_value;
							}

							value = System.BitConverter.GetBytes(System.Convert.ToInt16(int.Parse(Parameters[k].Value.ToString())));

						}

						if (Parameters[k].ValueType == ParameterType.Long)
						{

							value = new byte[4];

							if (Parameters[k].Label.Equals("[Value]") || (Parameters[k].Value.ToString().StartsWith("%") && Parameters[k].Value.ToString().EndsWith("%")))
							{
								if ((Parameters[k].Value.ToString().Equals("%Value%")) || (Parameters[k].Label.Equals("[Value]")) || Parameters[k].Label.Equals("%Value%"))
									int_value = ObjectValue;
								else
									int_value = SCDesigner.Project.FindSystemVariable(Parameters[k].Value.ToString()).Int;

								Parameters[k].Value = int_value;
							}

							value = System.BitConverter.GetBytes(System.Convert.ToInt32(int.Parse(Parameters[k].Value.ToString())));

						}

						if (value != null)
						{

							if (Parameters[k].Placeholder.GetType() == typeof(string))
							{
								// The whole list is decoded, replaced and refilled in place, so
								// the caller's List holds the substitution as well as the returned
								// array.
								string val_string = System.Text.Encoding.Default.GetString(val.ToArray(), 0, val.Count);
								val_string = val_string.Replace((string)Parameters[k].Placeholder, System.Text.Encoding.Default.GetString(value, 0, value.Length));
								val.Clear();
								val.AddRange(System.Text.Encoding.Default.GetBytes(val_string));
							}
							else if (Parameters[k].Placeholder.GetType() == typeof(int))
							{
								for (int i = 0; i < value.Length; i++)
								{
									// Offsets index into the List, which throws
									// ArgumentOutOfRangeException past its Count.
									val[(int)Parameters[k].Placeholder + i] = value[i];
								}
							}
						}

						} finally {
						// restore 
						Parameters[k].Value = save;
						}
					}
				}
			}

			return val.ToArray();
		}

		/// <summary>
		/// Stores received bytes on the target. A system variable gets an int when the bytes decode
		/// as one and the decoded text otherwise. A textfield gets text, and faders and the status
		/// bar get an int, or 0 if decoding fails. Keyboards and any other object type are left
		/// unchanged. A null obj or null bytes does nothing, and any obj that is not an
		/// SCSystemVariable is cast to SCObject.
		/// </summary>
		public void UpdateObjectWithData(object obj, byte[] parsed_value, ParameterType value_type)
		{
			lock (this)
			{
				if (obj != null)
				{
					if (parsed_value != null)
					{
						if (obj.GetType() == typeof(SCSystemVariable))
						{
							try
							{
								((SCSystemVariable)obj).Value = ConvertValueToInt(parsed_value, value_type);
							}
							catch (Exception)
							{
								((SCSystemVariable)obj).Value = ConvertValueToString(parsed_value, value_type);
							}

						}
						else
						{

							switch (((SCObject)obj).Type)
							{
								case (ObjectType.Keyboard):
									break;
								case (ObjectType.Textfield):
									((SCObject)obj).Text = ConvertValueToString(parsed_value, value_type);
									break;
								case (ObjectType.FaderVertical):
								case (ObjectType.FaderHorizontal):
								case (ObjectType.Statusbar):

									try
									{
										((SCObject)obj).Value = ConvertValueToInt(parsed_value, value_type);										
									}
									catch (Exception)
									{
										((SCObject)obj).Value = 0;										
									}

									break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Decodes by type: Byte takes the first byte (0-255). String and Decimal parse the whole
		/// text with int.Parse, so "42" gives 42 and "4.2" throws FormatException. Long and Word
		/// read the first four or two bytes with BitConverter, with Word sign-extended so FF FF
		/// gives -1. Unlisted types give 0.
		/// </summary>
		private static int ConvertValueToInt(byte[] parsed_value, ParameterType value_type)
		{
			int i = 0;

			switch (value_type)
			{
				case (ParameterType.Byte):
					i = (int)(parsed_value[0]);
					break;
				case (ParameterType.String):
				case (ParameterType.Decimal):
					i = int.Parse(System.Text.Encoding.Default.GetString(parsed_value, 0, parsed_value.Length));
					break;
				case (ParameterType.Long):
					i = System.BitConverter.ToInt32(parsed_value, 0);
					break;
				case (ParameterType.Word):
					i = System.BitConverter.ToInt16(parsed_value, 0);
					break;
			}

			return i;
		}

		/// <summary>
		/// Same cases as ConvertValueToInt but yields text; any exception, such as an empty or
		/// too-short array, returns an empty string instead.
		/// </summary>
		private static string ConvertValueToString(byte[] parsed_value, ParameterType value_type)
		{
			try
			{
				string s = "";
				switch (value_type)
				{
					case (ParameterType.Byte):
						s = parsed_value[0].ToString();
						break;
					case (ParameterType.String):
					case (ParameterType.Decimal):
						s = System.Text.Encoding.Default.GetString(parsed_value, 0, parsed_value.Length);
						break;
					case (ParameterType.Long):
						s = System.BitConverter.ToInt32(parsed_value, 0).ToString();
						break;
					case (ParameterType.Word):
						s = System.BitConverter.ToInt16(parsed_value, 0).ToString();
						break;                    
				}

				return s;
			}
			catch (Exception) { }

			return "";
		}
	}
}
