namespace VELLENO.Dashboard.Structs.Data
{
  /// <summary>
  /// Values the host hands to the board for the :obj_id and :proc_id parameters of an add-in's query.
  /// </summary>
  public class VellenoWareSelectParameters
  {
    public int ObjId { get; private set; }
    public string ProcId { get; private set; }

    public VellenoWareSelectParameters(int objId, string procId)
    {
      ObjId = objId;
      ProcId = procId;
    }
  }
}
