// Stand-in for the RAIN AI plug-in (RAIN.Core.AIRig): an AI rig whose working memory holds the named
// items that its behaviour tree sets (SetItem) and the scripts read (GetItem).
using System.Collections.Generic;
using UnityEngine;

namespace RAIN.Core
{
	public class AIRig : MonoBehaviour
	{
		public AI AI = new AI();
	}

	public class AI
	{
		public readonly RAIN.Memory.WorkingMemory WorkingMemory = new RAIN.Memory.WorkingMemory();
	}
}

namespace RAIN.Memory
{
	public class WorkingMemory
	{
		readonly Dictionary<string, object> items = new Dictionary<string, object>();
		public T GetItem<T>(string itemName)
		{
			object value;
			return items.TryGetValue(itemName, out value) && value is T ? (T)value : default(T);
		}
		public void SetItem<T>(string itemName, T value) { items[itemName] = value; }
	}
}
