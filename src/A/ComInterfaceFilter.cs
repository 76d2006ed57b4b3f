using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace A
{
  public static class ComInterfaceFilter
  {
        public const int E_NOINTERFACE = -2147467262;
        public const int E_CANCELLED = -2147023673;
        public const int S_OK = 0;
        private static readonly object syncRoot = new object();
        /// <summary>
        /// One hook per vtable address, so repeated Install calls for objects that share a vtable
        /// add nothing.
        /// </summary>
        private static Dictionary<IntPtr, VtableHook> hooks = new Dictionary<IntPtr, VtableHook>();
        public static readonly Guid SelfInterfaceId = new Guid(YLM.I(4845));
        public static readonly Guid BlockedInterfaceId1 = new Guid(YLM.I(4918));
        public static readonly Guid BlockedInterfaceId2 = new Guid(YLM.I(4991));
        public static readonly Guid BlockedInterfaceId3 = new Guid(YLM.I(5064));
        public static readonly Guid BlockedInterfaceId4 = new Guid(YLM.I(5137));

    public static void Install(object instance, Type interfaceType)
    {
      // Null arguments and COM object types are left alone.
      if (instance == null || interfaceType == null || interfaceType.IsCOMObject)
        return;
      // GetComInterfaceForObject adds a reference, which is released in finally whether or not
      // hooking succeeds.
      IntPtr interfacePointer = Marshal.GetComInterfaceForObject(instance, interfaceType);
      object header = Marshal.PtrToStructure(interfacePointer, typeof (ZJM));
      IntPtr vtable = ((ZJM) header).I;
      try
      {
        lock (syncRoot)
        {
          VtableHook hook;
          if (!hooks.TryGetValue(vtable, out hook))
          {
            hook = new VtableHook(vtable);
            hooks.Add(vtable, hook);
          }
        }
      }
      finally
      {
        Marshal.Release(interfacePointer);
      }
    }
    private class VtableHook
    {
      public IntPtr vtablePointer;
      public YJM originalVtable;
      public YJM hookedVtable;
      /// <summary>
      /// The vtable whose QueryInterface calls on this thread go straight to the original, so the
      /// shared vtable stays hooked for every other thread.
      /// </summary>
      [ThreadStatic]
      private static IntPtr unhookedVtable;

      public VtableHook(IntPtr vtable)
      {
        this.vtablePointer = vtable;
        this.originalVtable = (YJM) Marshal.PtrToStructure(vtable, typeof (YJM));
        KPM.I(ref this.hookedVtable);
        // AddRef and Release are copied unchanged; only QueryInterface is replaced.
        this.hookedVtable.gu = this.originalVtable.gu;
        this.hookedVtable.Z = this.originalVtable.Z;
        this.hookedVtable.I = new YJM.WJM(this.QueryInterface);
        // Writes into the vtable in place, so every interface pointer using it now routes
        // QueryInterface through this hook.
        Marshal.StructureToPtr(this.hookedVtable, vtable, false);
      }

      /// <summary>
      /// The order of checks matters: calls this thread makes while it skips the hook go straight
      /// to the original, COM objects are forwarded next, then the blocked ids are refused, then
      /// the self id is answered (with a reference added), and anything else goes to the original.
      /// </summary>
      private int QueryInterface(IntPtr unknown, Guid iid, out IntPtr result)
      {
        if (unhookedVtable == this.vtablePointer)
          return this.originalVtable.I(unknown, iid, out result);
        int hr;
        if (this.TryForwardToComObject(unknown, iid, out result, out hr))
          return hr;
        if (IPM.I(iid, ComInterfaceFilter.BlockedInterfaceId1) || IPM.I(iid, ComInterfaceFilter.BlockedInterfaceId2) || IPM.I(iid, ComInterfaceFilter.BlockedInterfaceId3) || IPM.I(iid, ComInterfaceFilter.BlockedInterfaceId4))
        {
          result = IntPtr.Zero;
          return ComInterfaceFilter.E_NOINTERFACE;
        }
        if (IPM.I(iid, ComInterfaceFilter.SelfInterfaceId))
        {
          result = unknown;
          Marshal.AddRef(unknown);
          return ComInterfaceFilter.S_OK;
        }
        return this.CallOriginal(unknown, iid, out result);
      }

      public bool TryForwardToComObject(IntPtr unknown, Guid iid, out IntPtr result, out int hr)
      {
          object instance;
          lock (ComInterfaceFilter.syncRoot)
          {
            try
            {
                // This thread's calls go to the original QueryInterface while GetObjectForIUnknown
                // runs, so its own QueryInterface calls are not intercepted. The finally block puts
                // the hook back even if that call throws.
                unhookedVtable = vtablePointer;
                instance = Marshal.GetObjectForIUnknown(unknown);
                if (Marshal.IsComObject(instance))
                {
                    hr = originalVtable.I(unknown, iid, out result);
                    return true;
                }
            }
            finally
            {
                unhookedVtable = IntPtr.Zero;
            }
          }
        // These out values are used only when the call is not forwarded.
        hr = ComInterfaceFilter.E_NOINTERFACE;
        result = IntPtr.Zero;
        return false;
      }

      private int CallOriginal(IntPtr unknown, Guid iid, out IntPtr result)
      {
          // This takes the same lock as Install and the forwarding check. Only this thread skips
          // the hook meanwhile; the vtable itself is never swapped back.
          lock (ComInterfaceFilter.syncRoot)
          {
            try
            {
                unhookedVtable = vtablePointer;
                return originalVtable.I(unknown, iid, out result);
            }
            finally
            {
                unhookedVtable = IntPtr.Zero;
            }
          }
      }
    }
  }
}
