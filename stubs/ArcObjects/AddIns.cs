// Stand-in for ArcMap's add-in framework (ESRI.ArcGIS.Desktop.AddIns): the base classes that the
// add-in's toolbar items and start-up object derive from. The host stand-in (stubs/ArcMap) calls
// the protected members through the Host* methods, as ArcMap does through its own plumbing.
using System;
using System.Collections.Generic;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>Marks the class that the host initializes first with its hook.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
    }

    public abstract class AddInEntryPoint
    {
        protected virtual bool Initialize(object hook)
        {
            return true;
        }

        protected virtual void Shutdown()
        {
        }

        public bool HostInitialize(object hook)
        {
            return Initialize(hook);
        }

        public void HostShutdown()
        {
            Shutdown();
        }
    }

    public abstract class Button
    {
        protected virtual void OnClick()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        public void HostClick()
        {
            OnClick();
        }

        public void HostUpdate()
        {
            OnUpdate();
        }
    }

    public abstract class ComboBox
    {
        public class Item
        {
            public string Caption { get; internal set; }
            public int Cookie { get; internal set; }
        }

        private readonly List<Item> items = new List<Item>();
        private int nextCookie;

        /// <summary>The items in the order they were added.</summary>
        public IList<Item> Items
        {
            get { return items.AsReadOnly(); }
        }

        public int Add(string caption)
        {
            Item item = new Item { Caption = caption, Cookie = ++nextCookie };
            items.Add(item);
            return item.Cookie;
        }

        public void Clear()
        {
            items.Clear();
        }

        public Item GetItem(int cookie)
        {
            return items.Find(i => i.Cookie == cookie);
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnSelChange(int cookie)
        {
        }

        public void HostUpdate()
        {
            OnUpdate();
        }

        public void HostSelChange(int cookie)
        {
            OnSelChange(cookie);
        }
    }
}
