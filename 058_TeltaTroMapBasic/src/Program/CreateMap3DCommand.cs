/*
 * Two statement nodes share one set of 3D view settings. SetPrismOr3DMapCommand holds the window,
 * camera, light, resolution, label, scale, background and refresh settings, plus a Map3D flag
 * chosen by the caller. CreateMap3DCommand adds map string, units and show and hide flags, and it
 * always passes true for Map3D. Each class overrides Gen so the Target receives the node under its
 * most derived type.
 */
namespace TeltaTro.MapBasic.Program
{
	public class SetPrismOr3DMapCommand: Statement
	{
		bool _map3D;
		Expression _windowID;
		CameraClause _camera;
		LightClause _light;
		Expression _resolutionX, _resolutionY;
		Expression _label = null;
		Expression _scale = null;
		Expression _background = null;
		bool _refresh = false;

		public bool Refresh
		{
			get
			{
				return _refresh;
			}
			set
			{
				_refresh = value;
			}
		}

		public bool Map3D
		{
			get
			{
				return _map3D;
			}
			set
			{
				_map3D = value;
			}
		}

		public Expression WindowID
		{
			get
			{
				return _windowID;
			}
			set
			{
				_windowID = value;
			}
		}

		public CameraClause Camera
		{
			get
			{
				return _camera;
			}
			set
			{
				_camera = value;
			}
		}
		
		public LightClause Light
		{
			get
			{
				return _light;
			}
			set
			{
				_light = value;
			}
		}

		public Expression ResolutionX
		{
			get
			{
				return _resolutionX;
			}
			set
			{
				_resolutionX = value;
			}
		}

		public Expression ResolutionY
		{
			get
			{
				return _resolutionY;
			}
			set
			{
				_resolutionY = value;
			}
		}

		public Expression Label
		{
			get
			{
				return _label;
			}
			set
			{
				_label = value;
			}
		}

		public Expression Scale
		{
			get
			{
				return _scale;
			}
			set
			{
				_scale = value;
			}
		}

		public Expression Background
		{
			get
			{
				return _background;
			}
			set
			{
				_background = value;
			}
		}

		/// <summary>
		/// The constructor resets every optional setting, so a node starts empty apart from the
		/// Map3D flag given here.
		/// </summary>
		public SetPrismOr3DMapCommand( bool map3D )
		{
			_map3D = map3D;
			_windowID = null;
			_camera = null;
			_light = null;
			_resolutionX = null;
			_resolutionY = null;
			_label = null;
			_scale = null;
			_background = null;
			_refresh = false;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen (this);
		}
	}

	public class CreateMap3DCommand : SetPrismOr3DMapCommand
	{
		Expression _mapString;
		Expression _units;
		bool _show, _hide;

		public Expression MapString
		{
			get
			{
				return _mapString;
			}
			set
			{
				_mapString = value;
			}
		}

		public Expression Units
		{
			get
			{
				return _units;
			}
			set
			{
				_units = value;
			}
		}

		/// <summary>
		/// Unlike the legend command, Show and Hide are independent here. Setting one leaves the
		/// other unchanged, so both may be true.
		/// </summary>
		public bool Show
		{
			get
			{
				return _show;
			}
			set
			{
				_show = value;
			}
		}

		public bool Hide
		{
			get
			{
				return _hide;
			}
			set
			{
				_hide = value;
			}
		}

		/// <summary>
		/// Passing true makes Map3D true for this node and for any subclass that chains through
		/// this constructor, until the public setter changes it.
		/// </summary>
		public CreateMap3DCommand() : base(true)
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
