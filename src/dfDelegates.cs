/// <summary>
/// Declares the event handler signatures for the UI controls, each marked with a dfEventCategory
/// string. Most take a dfControl as their first parameter, followed by an event-args object or a
/// value. Both mouse delegates share the Mouse Input category.
/// </summary>
[dfEventCategory("Child Controls")]
public delegate void ChildControlEventHandler(dfControl container, dfControl child);

[dfEventCategory("General")]
public delegate void ControlCallbackHandler(dfControl control);

[dfEventCategory("Mouse Input")]
public delegate void ControlMultiTouchEventHandler(dfControl control, dfTouchEventArgs touchData);

[dfEventCategory("Drag and Drop")]
public delegate void DragEventHandler(dfControl control, dfDragEventArgs dragEvent);

[dfEventCategory("Focus")]
public delegate void FocusEventHandler(dfControl control, dfFocusEventArgs args);

[dfEventCategory("Keyboard Input")]
public delegate void KeyPressHandler(dfControl control, dfKeyEventArgs keyEvent);

[dfEventCategory("Mouse Input")]
public delegate void MouseEventHandler(dfControl control, dfMouseEventArgs mouseEvent);

[dfEventCategory("Properties")]
public delegate void PropertyChangedEventHandler<T>(dfControl control, T value);

[dfEventCategory("Animation Events")]
public delegate void TweenNotification(dfTweenPlayableBase sender);

/// <summary>
/// Unlike PropertyChangedEventHandler, the sender here is typed object, so a source that is not a
/// dfControl can use this signature.
/// </summary>
[dfEventCategory("Properties")]
public delegate void ValueChangedEventHandler<T>(object sender, T value);
