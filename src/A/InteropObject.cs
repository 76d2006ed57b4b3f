using System;

namespace A
{
  /// <summary>
  /// Base class with the standard dispose pattern. The finalizer calls Dispose(false), so overrides
  /// must not touch managed objects in that case.
  /// </summary>
  public class InteropObject : IDisposable
  {
    ~InteropObject()
    {
      this.Dispose(false);
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
    /// <summary>
    /// The hook is installed on the vtable, which other objects exposing the same interface share.
    /// </summary>
    public void HideInterfaces(object instance, Type interfaceType)
    {
      ComInterfaceFilter.Install(instance, interfaceType);
    }
    public void HideInterfaces(Type interfaceType)
    {
      ComInterfaceFilter.Install(this, interfaceType);
    }
  }
}
