/*
 * Stores string arrays under string keys, where each array holds a type key at index 0, a
 * description at index 1 and extra values from index 2 on. Lookups either go straight to a key or
 * scan all arrays for a matching description.
 */
using System;
using System.Collections;

namespace ABB.i_bus.eibN146
{
	/// <summary>
	/// Summary description for EICLMap.
	/// </summary>

	public class EICLMap
	{
		private Hashtable convert;

        public EICLMap() 
		{
			convert = new Hashtable();
		}

		public void put(String _Key, String[] _Type)
		{
			// Hashtable.Add throws if the key is already present, so a key can be registered only
			// once.
			convert.Add(_Key,_Type);
		}

		public string getTypeKey(string _TypeDescription)
		{
			bool notFound = true;
			string[] resultObject = null;

			// Hashtable order is unspecified, so if two arrays share a description, which one
			// matches is not fixed. The result is index 0 of the array, not the hashtable key it
			// was stored under.
			foreach(String[] Key in convert.Values)
			{
				if (notFound)
				{
					resultObject = Key;
					if(resultObject[1].Equals(_TypeDescription))
						notFound = false;
				}
			}
			if(notFound) 
			{
				throw (new Exception("Type not found"));
			}
			return resultObject[0];
		}

		public string getTypeDescription(string _TypeKey)
		{
			if(convert[_TypeKey] != null)
			{
				return((String[])convert[_TypeKey])[1];
			}
			else 
			{
				throw new Exception("Type Description not found");
			}
		}

		public string[] getAllTypeDescription()
		{
			string[] returnArray = new string[convert.Count];
			int i = 0;
			foreach(String[] Key in convert.Values)
			{
				returnArray[i] = Key[1];
				i++;
			}
			return returnArray;
		}

		public string[] getTypeValues(string _TypeKey)
		{
			string[] objPropertyObject = (string[])convert[_TypeKey];
			if(objPropertyObject == null)
			{
				throw new Exception("Type not found");
			}
			// Returns only the values after key and description, so {key, desc, a, b} yields {a,
			// b}.
			string[] resultObject = new string[objPropertyObject.Length-2];
			for(int i=2;i<objPropertyObject.Length;i++)
			{
				resultObject[i-2]=objPropertyObject[i];
			}
			return resultObject;
		}

		public string[] get(string key)
		{
			// An unknown key gives null here, while the other lookups throw.
			return (String[])convert[key];
		}
	}
}
