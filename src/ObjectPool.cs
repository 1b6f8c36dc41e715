  /*
   * Registry of per-type object pools. Create stores a SinglePool for T, Get and Push look it up
   * by typeof(T), and Remove clears the pool and drops it. SinglePool keeps a queue of returned
   * objects and a list of every object it created.
   */
  using System;
  using System.Collections.Generic;
  public class SuperObjectPool
  {
      static Dictionary<Type,SinglePool> pools=new Dictionary<Type, SinglePool>();
      public delegate object OPCreateDelegate();
      public delegate void OPClearDelegate(object o);
      public static void Create<T>(OPCreateDelegate create, OPClearDelegate clear)
      {
          var sp=new SinglePool(create,clear);
          // Assigning through the indexer replaces an earlier pool for the same type without
          // clearing it.
          pools[typeof(T)]=sp;
      }
      public static void Remove<T>()
      {
          pools[typeof(T)].Clear();
          pools.Remove(typeof(T));
      }
      public static T Get<T>()
      {
          // A type never passed to Create throws KeyNotFoundException from the dictionary. The
          // pooled object is cast to T.
          return (T)(pools[typeof(T)].Get());
      }
      public static void Push<T>(T o)
      {
          pools[typeof(T)].PushBack(o);
      }
}
  class SinglePool
  {
      Queue<object> pool=new Queue<object>();
      List<object> all=new List<object>();
      public SuperObjectPool.OPCreateDelegate createFunc;
      public SuperObjectPool.OPClearDelegate clearFunc;
      public SinglePool(SuperObjectPool.OPCreateDelegate createFunc,SuperObjectPool.OPClearDelegate clearFunc)
      {
          this.createFunc=createFunc;
          this.clearFunc=clearFunc;
      }
      public void Clear()
      {
          // clearFunc reaches every created object, including ones still handed out.
          if(clearFunc!=null)
          {
              for(var i= 0; i < all.Count;++i)
              {
                  clearFunc(all[i]);
              }
          }
          pool.Clear();
          all.Clear();
      }
      public object Get()
      {
          if(pool.Count==0)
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
      public void PushBack(object o)
      {
          pool.Enqueue(o);
      }
  }
