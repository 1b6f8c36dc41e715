  /*
   * Keeps released objects on a stack: Get pops one, or constructs a new T when the stack is
   * empty, and then runs the optional get callback. Release runs the optional release callback and
   * then pushes the object. Each Release pushes, so callers release an element once.
   */
  using System.Collections.Generic;
  /// <summary>
  /// Keeps released objects for reuse; Get makes a new one when none is kept.
  /// </summary>
  public class ObjectPool<T> where T : new()
  {
      readonly Stack<T> m_Stack = new Stack<T>();
      readonly System.Action<T> m_ActionOnGet;
      readonly System.Action<T> m_ActionOnRelease;

      public ObjectPool(System.Action<T> actionOnGet, System.Action<T> actionOnRelease)
      {
          m_ActionOnGet = actionOnGet;
          m_ActionOnRelease = actionOnRelease;
      }

      public T Get()
      {
          // The stack is last in, first out, so the most recently released object is reused first.
          T element = m_Stack.Count == 0 ? new T() : m_Stack.Pop();
          if (m_ActionOnGet != null)
              m_ActionOnGet(element);
          return element;
      }

      public void Release(T element)
      {
          if (m_ActionOnRelease != null)
              m_ActionOnRelease(element);
          m_Stack.Push(element);
      }
  }
