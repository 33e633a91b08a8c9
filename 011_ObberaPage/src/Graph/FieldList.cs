//****************************************************************************
///<summary>
/// Class FieldList
///</summary>
//****************************************************************************
using System.Collections.Generic;

namespace Obbera.Page.Graph
{
	///<summary><c>FieldList</c> keeps named text fields, one value per name, such as the
	///preferences TGraph stores per channel number.</summary>
	public class FieldList
	{
		Dictionary<string, string> m_fields = new Dictionary<string, string>();

		///<summary>Adds a field; a field of the same name is replaced.</summary>
		public void AddField( string name, string value )
		{
			m_fields[name] = value;
		}

		///<summary>Sets the value of a field, adding it when it is missing.</summary>
		public void SetField( string name, string value )
		{
			m_fields[name] = value;
		}

		///<summary>The value of a field; an empty string when there is none.</summary>
		public string GetField( string name )
		{
			string value;
			if ( name != null && m_fields.TryGetValue( name, out value ) && value != null )
			{
				return value;
			}
			return string.Empty;
		}

		public void Clear()
		{
			m_fields.Clear();
		}
	}
}
