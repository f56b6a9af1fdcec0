namespace BriteLor.Operations
{
    /// <summary>
    /// Operation Results
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// Operation Complete successfully.
        /// </summary>
        OK, 
        
        /// <summary>
        /// Needs checking (Running: 0%)
        /// </summary>
        NOTSTARTED, 
        
        /// <summary>
        /// WHSOperation Retruns False
        /// </summary>
        FAILED, 
        
        /// <summary>
        /// An exception occured, oops!
        /// </summary>
        EXCEPTION
    }
}
