/// <summary>
/// Callback type taking one untyped object and returning nothing.
/// </summary>
public delegate void MyEventHandler(object obj);
