using System.Collections.Generic;
using UnityEngine;
using brimeNix;

namespace plyCommon
{
	/// <summary>
	/// A named metaData entry; dataType tells what kind of value it holds.
	/// </summary>
	public class plyMetaData : plyVar
	{
		public VariableType dataType { get { return type; } }
	}

	/// <summary>
	/// An object whose metaData entries the metaData blocks can read.
	/// </summary>
	public interface plyMetaDataInterface
	{
		plyMetaData GetMetaData(string name);
	}

	/// <summary>
	/// A component holding named metaData entries, as the scene sets them.
	/// </summary>
	public class plyMetaDataComponent : MonoBehaviour, plyMetaDataInterface
	{
		public List<plyMetaData> metaData = new List<plyMetaData>();

		public plyMetaData GetMetaData(string name)
		{
			return metaData.Find(m => m.name == name);
		}
	}
}
