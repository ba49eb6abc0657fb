/*
 * Builds a geometry collection from up to three sub-tasks, multipoint, polyline and region, each
 * created lazily through the interface properties and sharing this task's feature container. Only
 * sub-tasks that were accessed contribute a geometry and a style part; with none accessed the
 * collection is empty and the style is a bare composite.
 */
using System.Collections;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.MapBasic.Engine
{
	internal class CreateCollectionTask : CreateGeometryTask, ICreateCollectionTask
	{
		private CreateRegionTask _region;
		private CreatePlineTask _pline;
		private CreateMultiPointTask _multipoint;

		public CreateCollectionTask(IFeatureGeometryContainer featureContainer) : base(featureContainer) {}

		IMultiPoint ICreateCollectionTask.MultiPoint
		{
			get
			{
				if(_multipoint == null)
					_multipoint = new CreateMultiPointTask(FeatureContainer);
				return _multipoint;
			}
		}

		IPline ICreateCollectionTask.Pline
		{
			get
			{
				if(_pline == null)
                    _pline = new CreatePlineTask(FeatureContainer);
				return _pline;
			}
		}

		IRegion ICreateCollectionTask.Region
		{
			get 
			{
				if(_region == null)
					_region = new CreateRegionTask(FeatureContainer);
				return _region;
			}
		}

		/// <summary>
		/// Members are added in the order multipoint, polyline, region, and the collection takes
		/// the container's coordinate system.
		/// </summary>
		public override FeatureGeometry CreateGeometry()
		{
			ArrayList list = new ArrayList();
			if(_multipoint != null)
                list.Add(_multipoint.CreateGeometry());
			if(_pline != null)
                list.Add(_pline.CreateGeometry());
			if(_region != null)
				list.Add(_region.CreateGeometry());
			return new FeatureGeometryCollection(FeatureContainer.FeatureCoordSys, list.ToArray(typeof(FeatureGeometry)) as FeatureGeometry[]);
		}

		public override Style CreateStyle()
		{
			CompositeStyle style = new CompositeStyle();
			if(_multipoint != null)
				style.SymbolStyle = _multipoint.CreateStyle();
			// The as cast leaves the part null when the sub-task's style is not of that type.
			if(_pline != null)
				style.LineStyle = _pline.CreateStyle() as BaseLineStyle;
			if(_region != null)
				style.AreaStyle = _region.CreateStyle() as AreaStyle;
			return style;
		}
	}
}
