using UnityEngine;

namespace RootMotion
{
  // Inherit from this base class to create a singleton.
  // e.g. public class MyClassName : Singleton<MyClassName> {}
  public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
  {
    //Statics
    static T sInstance;

    public static T instance
    {
      get { return sInstance; }
    }

    //Functions
    protected virtual void Awake()
    {
      // The first instance to Awake is kept; later ones do not replace it. Overrides must call
      // base.Awake.
      if (sInstance == null)
      {
        sInstance = (T)this;
      }
    }

    protected Singleton() { }
  }
}
