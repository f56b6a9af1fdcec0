/*
 * Compound operation that keeps the VirtualDir passed to its constructor and exposes it read-only.
 */
using BriteLor.Types.IIs;

namespace BriteLor.Operations.Website
{
    public abstract class SiteOperation : CompoundOperation
    {
        public SiteOperation(VirtualDir vd)
        {
            mVirtualDir = vd;
        }

        public VirtualDir VirtualDir { get { return mVirtualDir; } }

        private VirtualDir mVirtualDir;
    }
}
