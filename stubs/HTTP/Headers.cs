// Stands in for HTTP.Headers of UnityHTTP: header names (case-insensitive) with their values.
using System;
using System.Collections.Generic;

namespace HTTP
{
	public class Headers
	{
		private Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public ICollection<string> Keys
		{
			get { return m_Values.Keys; }
		}

		public void Set(string name, string value)
		{
			m_Values[name] = value;
		}

		public string Get(string name)
		{
			string value;
			return m_Values.TryGetValue(name, out value) ? value : null;
		}
	}
}
