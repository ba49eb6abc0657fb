/*
 * Hands out one shared set of map marker bitmaps for cameras, domes, device groups and the filter
 * centre. Each property reads its image from the project resources only the first time it is asked
 * for and keeps it in a field, so later reads return the same Bitmap object. CleanUp disposes
 * every cached bitmap and clears its field, after which the next property read loads that image
 * again.
 */
using System.Drawing;
using Briberio.Clients.Spotter.Plugin.MapXtremeControl.Properties;

namespace Briberio.Clients.Spotter.Plugin.MapXtremeControl
{
  /// <summary>
  /// Sealed with a private constructor, so Instance is the only object of this type and all callers
  /// share one cache.
  /// </summary>
  public sealed class BitmapLoader
  {
    /// <summary>
    /// Built once by the static initializer and never replaced.
    /// </summary>
    private static readonly BitmapLoader instance = new BitmapLoader();
    private Bitmap _iconCamera;
    private Bitmap _iconCameraConnecting;
    private Bitmap _iconCameraNoConnection;
    private Bitmap _iconCameraNoSignal;
    private Bitmap _iconDome;
    private Bitmap _iconDomeConnecting;
    private Bitmap _iconDomeNoConnection;
    private Bitmap _iconDomeNoSignal;
    private Bitmap _iconGroup;
    private Bitmap _iconGroupConnecting;
    private Bitmap _iconGroupNoConnection;
    private Bitmap _iconGroupNoSignal;
    private Bitmap _iconFilterCenter;

    // Private constructor.
    private BitmapLoader()
    {
 
    }

    public static BitmapLoader Instance
    {
      get { return instance; }
    }
    
    public Bitmap Camera 
    { 
      get
      {
        // A null field means either not loaded yet or cleared by CleanUp, and in both cases the
        // resource is read again here; every property below follows the same pattern.
        if (_iconCamera == null)
        {
          _iconCamera = Resources.camera_black;
        }
				return _iconCamera;
      }
  	}

    public Bitmap CameraConnecting
    {
      get
      {
        if (_iconCameraConnecting == null)
        {
          _iconCameraConnecting = Resources.camera_connecting;
        }
        return _iconCameraConnecting;
      }
    }

    public Bitmap CameraNoConnection
    {
      get
      {
        if (_iconCameraNoConnection == null)
        {
          _iconCameraNoConnection = Resources.camera_no_connection;
        }
        return _iconCameraNoConnection;
      }
    }

    public Bitmap CameraNoSignal
    {
      get
      {
        if (_iconCameraNoSignal == null)
        {
          _iconCameraNoSignal = Resources.camera_no_signal;
        }
        return _iconCameraNoSignal;
      }
    }

    public Bitmap Dome
    {
      get
      {
        if (_iconDome == null)
        {
          _iconDome = Resources.dome_black;
        }
        return _iconDome;
      }
    }

    public Bitmap DomeConnecting
    {
      get
      {
        if (_iconDomeConnecting == null)
        {
          _iconDomeConnecting = Resources.dome_connecting;
        }
        return _iconDomeConnecting;
      }
    }

    public Bitmap DomeNoConnection
    {
      get
      {
        if (_iconDomeNoConnection == null)
        {
          _iconDomeNoConnection = Resources.dome_no_connection;
        }
        return _iconDomeNoConnection;
      }
    }

    public Bitmap DomeNoSignal
    {
      get
      {
        if (_iconDomeNoSignal == null)
        {
          _iconDomeNoSignal = Resources.dome_no_signal;
        }
        return _iconDomeNoSignal;
      }
    }

    public Bitmap Group
    {
      get
      {
        if (_iconGroup == null)
        {
          _iconGroup = Resources.many_cameras;
        }
        return _iconGroup;
      }
    }

    public Bitmap GroupConnecting
    {
      get
      {
        if (_iconGroupConnecting == null)
        {
          _iconGroupConnecting = Resources.many_cameras_connecting;
        }
        return _iconGroupConnecting;
      }
    }

    public Bitmap GroupNoConnection
    {
      get
      {
        if (_iconGroupNoConnection == null)
        {
          _iconGroupNoConnection = Resources.many_cameras_no_connection;
        }
        return _iconGroupNoConnection;
      }
    }

    public Bitmap GroupNoSignal
    {
      get
      {
        if (_iconGroupNoSignal == null)
        {
          _iconGroupNoSignal = Resources.many_cameras_no_signal;
        }
        return _iconGroupNoSignal;
      }
    }

    public Bitmap FilterCenter
    {
      get
      {
        if (_iconFilterCenter == null)
        {
          _iconFilterCenter = Resources.filter_center;
        }
        return _iconFilterCenter;
      }
    }

    /// <summary>
    /// Takes the field by reference so that setting it to null clears the cache field itself rather
    /// than a local copy; a null field is left untouched, so calling this twice on the same field
    /// is harmless.
    /// </summary>
    private static void CleanBitmap(ref Bitmap aBitmap)
    {
      if (aBitmap != null)
      {
        aBitmap.Dispose();
        aBitmap = null;
      }
    }

    /// <summary>
    /// Bitmaps already handed to callers are the same objects disposed here, so they must not be
    /// drawn after this call; callers get fresh bitmaps from the next property read.
    /// </summary>
    public void CleanUp()
    {
      CleanBitmap(ref _iconCamera);
      CleanBitmap(ref _iconCameraConnecting);
      CleanBitmap(ref _iconCameraNoConnection);
      CleanBitmap(ref _iconCameraNoSignal);

      CleanBitmap(ref _iconDome);
      CleanBitmap(ref _iconDomeConnecting);
      CleanBitmap(ref _iconDomeNoConnection);
      CleanBitmap(ref _iconDomeNoSignal);

      CleanBitmap(ref _iconGroup);
      CleanBitmap(ref _iconGroupConnecting);
      CleanBitmap(ref _iconGroupNoConnection);
      CleanBitmap(ref _iconGroupNoSignal);

      CleanBitmap(ref _iconFilterCenter);
    }
  }
}
