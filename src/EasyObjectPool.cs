  /*
   * Generic pool that hands out queued objects, or new ones from createFunc. It records every
   * object it creates so Clear can run clearFunc on each.
   */
  using System.Collections.Generic;
  public class EasyObjectPool<T>
  {
      Queue<T> pool=new Queue<T>();
      List<T> all=new List<T>();
      public delegate T OPCreateDelegate();
      public delegate void OPClearDelegate(T o);
      public OPCreateDelegate createFunc;
      public OPClearDelegate clearFunc;
      public EasyObjectPool( OPCreateDelegate createFunc,OPClearDelegate clearFunc)
      {
          this.createFunc=createFunc;
          this.clearFunc=clearFunc;
      }
      /// <summary>
      /// clearFunc runs on every object ever created, including ones not pushed back, and then the
      /// pool forgets them all.
      /// </summary>
      public void Clear()
      {
          if(clearFunc!=null)
          {
              for(var i= 0;i < all.Count;++i)
              {
                  clearFunc(all[i]);
              }
          }
          pool.Clear();
          all.Clear();
      }
      public T Get()
      {if(pool.Count==0)
          {
              var ret= createFunc();
              all.Add(ret);
              return ret;
          }
          else
          {
              return pool.Dequeue();
          }
      }
      public void PushBack(T o)
      {
          // There is no duplicate check, so pushing the same object twice lets Get hand it out
          // twice.
          pool.Enqueue(o);
      }
  }
