/* vim: set noexpandtab tabstop=2 shiftwidth=2 autoindent smartindent: */


namespace BriteLor.Operations
{
  /// <summary>
  /// Pairs a stage id with the operation run for that stage.
  /// </summary>
  public struct SubOp
  {
    public int id;
    public BaseOp op;

    public SubOp(int zId, BaseOp zOp)
    {
      id = zId;
      op = zOp;
    }
  }
}
