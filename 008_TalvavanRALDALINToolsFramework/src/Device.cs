/*
 * Abstract base for hardware devices with a name, a connection flag and an opaque Tag. The base
 * Connect and Disconnect only flip the flag, and Initialize and Update do nothing, so subclasses
 * override them to do real work.
 */
namespace Talvavan.RALDALIN.Tools.Framework
{
    public abstract class Device
    {
        public Device()
        {

        }

        /// <summary>
        /// Name and ToString share the same field, so setting Name changes what ToString returns.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return this.mText;
            }
            set
            {
                this.mText = value;
            }
        }

        /// <summary>
        /// Protected so that overrides of Connect and Disconnect can set it directly.
        /// </summary>
        protected bool mConnected = false;
        public virtual bool IsConnected
        {
            get
            {
                return this.mConnected;
            }
        }


        public object Tag
        {
            get;
            set;
        }

        public virtual void Initialize()
        {

        }


        public virtual void Connect()
        {
            this.mConnected = true;
        }


        public virtual void Disconnect()
        {
            this.mConnected = false;
        }

        public virtual void Update()
        {

        }

        protected string mText = string.Empty;
        public override string ToString()
        {
            return this.mText;
        }
    }

}
