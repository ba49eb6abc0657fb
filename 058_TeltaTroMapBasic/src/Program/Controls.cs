using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	// Base class for other controls
	public abstract  class  Control {
		private Expression  _x;
		private Expression  _y;
		private Expression  _width;
		private Expression  _height;
		private Expression  _id;
		private Expression  _handler;
		private Expression  _title;
		private Expression  _into = null;
		private Expression  _from = null;
		private bool  _disable;
		private bool  _hide;
		private bool  _password = false;
		private Expression  _value = null;

		public  Expression X {
			get {
				return  _x;
			}

			set {
				_x = value;
			}
		}

		public Expression Y {
			get {
				return  _y;
			}

			set {
				_y = value;
			}
		}

		public Expression Width {
			get {
				return  _width;
			}

			set {
				_width = value;
			}
		}

		public Expression Height {
			get {
				return  _height;
			}

			set {
				_height = value;
			}
		}

		public Expression Id {
			get {
				return  _id;
			}

			set {
				_id = value;
			}
		}

		public Expression Handler {
			get {
				return  _handler;
			}

			set {
				_handler = value;
			}
		}

		public Expression Title {
			get {
				return  _title;
			}

			set {
				_title = value;
			}
		}

		public bool Disable {
			get {
				return  _disable;
			}

			set {
				_disable = value;
			}
		}

		public bool Hide {
			get {
				return  _hide;
			}

			set {
				_hide = value;
			}
		}

		public Expression Into {
			get {
				return  _into;
			}

			set {
				_into = value;
			}
		}

		public Expression From {
			get {
				return  _from;
			}

			set {
				_from = value;
			}
		}

		public bool Password {
			get {
				return  _password;
			}

			set {
				_password = value;
			}
		}

		public Expression Value {
			get {
				return  _value;
			}

			set {
				_value = value;
			}
		}

		/// <summary>
		/// Each control type chooses its own target overload.
		/// </summary>
		public abstract void  Gen( Target  target);
	}

	public class  BrushPicker : Control {
		// Constructors
		public BrushPicker() {}

		// Operations

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}

	public class  Button : Control {
		// Constructors
		public Button() {}

		// Operations

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}
}
