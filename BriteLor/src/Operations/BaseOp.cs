/*
 * Abstract base for a unit of work started with Execute, which calls the subclass's DoWork and
 * stores the Result it returns. Any exception from DoWork is caught and kept, and the result
 * becomes EXCEPTION, so Execute does not rethrow it. ErrorString then turns the stored result into
 * a message.
 */
using System;

namespace BriteLor.Operations
{
    public abstract class BaseOp
    {
        public BaseOp()
        {
            mException = null;
            mResult = Result.NOTSTARTED;
        }

        public Result Execute()
        {
            try
            {
                mResult = DoWork();
            }
            catch (Exception e)
            {
                mException = e;
                mResult = Result.EXCEPTION;
            }
            return mResult;
        }

        protected abstract Result DoWork();

        public virtual Result Result { get { return mResult; } }
        public virtual Exception Exception { get { return mException; } }

        public virtual string ErrorString
        {
            get
            {
                switch (mResult)
                {
                    case Result.EXCEPTION:
                        // This case is only reached after the catch in Execute, which sets
                        // mException in the same step, so the exception is present here.
                        return mException.Message;

                    case Result.OK:
                        return "OK";

                    case Result.NOTSTARTED:
                        return "Not Started";

                    default:
                        // Any Result value other than the three above, including custom ones a
                        // DoWork returns, reads as FAILED.
                        return "FAILED";
                }
            }
        }

        private Exception mException;
        private Result mResult;
    }
}
