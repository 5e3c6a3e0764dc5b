/*
 * Declares the UI layer's contracts: hosting child controls by type, instance or prefab; rendering
 * into several render-data batches; supplying touch input; binding and unbinding data; abstracting
 * Unity keyboard, axis and mouse queries; and exposing a value together with a change flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public interface IDFControlHost
{
	T AddControl<T>() where T : dfControl;
	dfControl AddControl(Type controlType);
	void AddControl(dfControl child);
	dfControl AddPrefab(GameObject prefab);
}

public interface IDFMultiRender
{
	dfList<dfRenderData> RenderMultiple();
}

public interface IDFTouchInputSource
{
	int TouchCount { get; }
	IList<dfTouchInfo> Touches { get; }
	void Update();
	dfTouchInfo GetTouch(int index);
}

public interface IDataBindingComponent
{
	void Bind();
	void Unbind();
}

public interface IInputAdapter
{
	bool GetKeyDown(KeyCode key);
	bool GetKeyUp(KeyCode key);
	float GetAxis(string axisName);
	Vector2 GetMousePosition();
	bool GetMouseButton(int button);
	bool GetMouseButtonDown(int button);
	bool GetMouseButtonUp(int button);
}

public interface IObservableValue
{
	object Value { get; }
	bool HasChanged { get; }
}
