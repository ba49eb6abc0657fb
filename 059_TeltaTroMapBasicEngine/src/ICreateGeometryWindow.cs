namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateGeometryWindow
    /// </summary>
    public interface ICreateGeometryWindow
    {
        /// <summary>
        /// Returns an ICreateArcTask.
        /// </summary>
        /// <returns></returns>
        ICreateArcTask CreateCreateArcTask();

        /// <summary>
        /// Returns an ICreateCollectionTask.
        /// </summary>
        /// <returns></returns>
        ICreateCollectionTask CreateCreateCollectionTask();

        /// <summary>
        /// Returns an ICreateEllipseTask.
        /// </summary>
        /// <returns></returns>
        ICreateEllipseTask CreateCreateEllipseTask();

        /// <summary>
        /// Returns an ICreateFrameTask.
        /// </summary>
        /// <returns></returns>
        ICreateFrameTask CreateCreateFrameTask();

        /// <summary>
        /// Returns an ICreateLineTask.
        /// </summary>
        /// <returns></returns>
        ICreateLineTask CreateCreateLineTask();

        /// <summary>
        /// Returns an ICreateMultiPointTask.
        /// </summary>
        /// <returns></returns>
        ICreateMultiPointTask CreateCreateMultiPointTask();

        /// <summary>
        /// Returns an ICreatePlineTask.
        /// </summary>
        /// <returns></returns>
        ICreatePlineTask CreateCreatePlineTask();

        /// <summary>
        /// Returns an ICreatePointTask.
        /// </summary>
        /// <returns></returns>
        ICreatePointTask CreateCreatePointTask();

        /// <summary>
        /// Returns an ICreateRectTask.
        /// </summary>
        /// <returns></returns>
        ICreateRectTask CreateCreateRectTask();

        /// <summary>
        /// Returns an ICreateRegionTask.
        /// </summary>
        /// <returns></returns>
        ICreateRegionTask CreateCreateRegionTask();

        /// <summary>
        /// Returns an ICreateRoundRectTask.
        /// </summary>
        /// <returns></returns>
        ICreateRoundRectTask CreateCreateRoundRectTask();

        /// <summary>
        /// Retruns an ICreateTextTask.
        /// </summary>
        /// <returns></returns>
        ICreateTextTask CreateCreateTextTask();
    }
}
