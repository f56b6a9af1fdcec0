/*
 * Runs a queue of sub-operations as one BaseOp, in the order AddOperation queued them. DoWork
 * takes each entry off the front, makes it the current op and executes it. It stops at the first
 * result that Continue rejects, which by default is any result other than OK. While a sub-op is
 * current, Result and ErrorString report that sub-op's values rather than this operation's own.
 */
#region using

using System;
using System.Collections.Generic;

#endregion

namespace BriteLor.Operations
{
    public abstract class CompoundOperation : BaseOp
    {
        public CompoundOperation()
        {
            mCurrentOp = null;
            mCurrentOpID = -1;

            mSubOps = new List<SubOp>();
        }

        protected void AddOperation(Int32 zId, BaseOp zOp)
        {
            mSubOps.Add(new SubOp(zId, zOp));
        }

        protected override Result DoWork()
        {
            while (mSubOps.Count != 0)
            {
                SubOp sub = mSubOps[0];
                // The entry is removed before it runs, so after a stopped run only the ops not yet
                // run stay queued, and a second Execute resumes after the failed one instead of
                // retrying it.
                mSubOps.RemoveAt(0);

                mCurrentOp = sub.op;
                mCurrentOpID = sub.id;

                Result result = mCurrentOp.Execute();

                Boolean next = Continue(result);
                if (!next)
                {
                    // The current op stays set on this early return, so Result and ErrorString
                    // keep reporting the sub-op that stopped the run.
                    return result;
                }
            }

            // These are cleared only after a full run, so the overrides fall back to this
            // operation's own OK.
            mCurrentOp = null;
            mCurrentOpID = -1;

            return Result.OK;
        }

        protected virtual Boolean Continue(Result zResult)
        {
            if (zResult != Result.OK)
                return false;

            return (true);
        }

        public override Result Result
        {
            get
            {
                if (mCurrentOp != null)
                {
                    return (mCurrentOp.Result);
                }
                return base.Result;
            }
        }

        public override string ErrorString
        {
            get
            {
                if (mCurrentOp != null)
                {
                    return (mCurrentOp.ErrorString);
                }
                return base.ErrorString;
            }
        }

        protected BaseOp CurrentOp { get { return mCurrentOp; } }
        protected Int32 CurrentID { get { return mCurrentOpID; } }

        protected List<SubOp> mSubOps;

        private BaseOp mCurrentOp;
        private Int32 mCurrentOpID;
    }
}
