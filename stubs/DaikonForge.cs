// Stand-in for the Daikon Forge GUI plug-in (df* types): a control that, pressed, signals
// OnMouseDown(control, args) to the components on its GameObject; the other types are empty.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.All)]
public class dfEventCategoryAttribute : Attribute
{
	public dfEventCategoryAttribute(string category) { }
}

public class dfControl : MonoBehaviour
{
	public void OnMouseDown(dfMouseEventArgs args)
	{
		foreach (var c in gameObject.components.OfType<MonoBehaviour>().ToList())
		{
			MethodInfo m = c.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, new[] { typeof(dfControl), typeof(dfMouseEventArgs) }, null);
			if (m != null) Player.Invoke(c, m, new object[] { this, args });
		}
	}
}

public class dfMouseEventArgs
{
	public dfControl Source;
	public dfMouseEventArgs(dfControl source) { Source = source; }
}

public class dfTouchEventArgs { }
public class dfDragEventArgs { }
public class dfFocusEventArgs { }
public class dfKeyEventArgs { }
public class dfTweenPlayableBase : MonoBehaviour { }
public class dfList<T> { }
public class dfRenderData { }
public class dfTouchInfo { }
