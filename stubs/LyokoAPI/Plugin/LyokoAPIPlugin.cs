// Stand-in for the plug-in API's LyokoAPI.Plugin.LyokoAPIPlugin: the base class a plug-in assembly's entry type derives.
namespace LyokoAPI.Plugin
{
    public abstract class LyokoAPIPlugin
    {
        public abstract string Name { get; }
        public abstract string Author { get; }
        public virtual string Version => "1.0";

        public bool Enabled { get; private set; }

        /// <summary>Enables the plug-in (its OnEnable subscribes to the events); says whether it is enabled.</summary>
        public bool Enable()
        {
            if (!Enabled)
            {
                Enabled = OnEnable();
            }
            return Enabled;
        }

        public bool Disable()
        {
            if (Enabled)
            {
                Enabled = !OnDisable();
            }
            return !Enabled;
        }

        protected abstract bool OnEnable();
        protected abstract bool OnDisable();
    }
}
