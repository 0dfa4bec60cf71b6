using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization; // For number formating
using Google2u;


namespace Google2u
{
	/// <summary>
	/// Translations row.
	/// </summary>
	[System.Serializable]
	public class TranslationsRow : IGoogle2uRow
	{
		public string _COMMENT;
		public string _ENG;
		public string _FIN;
		public string _CHN;

		private static Dictionary<string, int> _instanceColumnIndexes;

		//This method is called from the importer per row while parsing the docs.
		public TranslationsRow(string __STRING_ID, string __COMMENT, string __ENG, string __FIN, string __CHN)
		{
			// Every text argument is trimmed, so passing null throws. The string ID is not stored
			// on the row.
			_COMMENT = __COMMENT.Trim();
			_ENG = __ENG.Trim();
			_FIN = __FIN.Trim();
			_CHN = __CHN.Trim();
		}

		/// <summary>
		/// The length of the row in columns.
		/// </summary>
		public int Length
		{
			get
			{
				// Must equal the number of cases handled by GetStringDataByIndex, so that indexes
				// 0 to Length - 1 all return data.
				return 4; // COMMENT, ENG, FIN, CHN
			}
		}
	
		/// <summary>
		/// Access row properties like an array.
		/// </summary>
		/// <param name="i">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		
		/// <summary>
		/// Get the value of a row item in string format by passing in the column index.
		/// Order needs to be kept the same as in the google spreadsheet.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public string GetStringDataByIndex(int index)
		{
			// An index outside 0 to 3 matches no case and returns this empty string rather than
			// throwing.
			string data = string.Empty;

			switch(index)
			{
				case 0:
					data = _COMMENT.ToString();
					break;
				case 1:
					data = _ENG.ToString();
					break;
				case 2:
					data = _FIN.ToString();
					break;
				case 3:
					data = _CHN.ToString();
					break;
			}			
			return data;
		}
		
		/// <summary>
		/// Get the value of a row item in string format by passing in the column name.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public string GetStringData(string colID)
		{
			string data = string.Empty;
			
			switch(colID)
			{
				// The heading is matched exactly, trailing carriage returns included, so a heading
				// typed without them falls through and returns an empty string.
				case "说明\r\r\r\r\r":
					data = _COMMENT.ToString();
					break;
				case "ENG":
					data = _ENG.ToString();
					break;
				case "FIN":
					data = _FIN.ToString();
					break;
				case "CHN":
					data = _CHN.ToString();
					break;
			}						
			return data;
		}
		
		
		public override string ToString ()
		{
			string output = string.Empty;
			// Each field is printed as "{NAME : value} ", so the output ends with a trailing
			// space.
			output += "{COMMENT : " + _COMMENT.ToString() + "} ";
			output += "{ENG : " + _ENG.ToString() + "} ";
			output += "{FIN : " + _FIN.ToString() + "} ";
			output += "{CHN : " + _CHN.ToString() + "} ";
			return output;
		}
	}
}
