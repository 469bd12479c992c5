// Plain stand-in for the Tobii EyeX SDK: no eye tracker is attached. The host feeds the point on the
// screen where the user looks through EyeXHost.Look, and the gaze point provider hands it on.
using UnityEngine;

namespace Tobii.EyeX.Framework
{
	public enum GazePointDataMode
	{
		LightlyFiltered,
		Unfiltered
	}

	public struct EyeXGazePoint
	{
		public static readonly EyeXGazePoint Invalid = new EyeXGazePoint(new Vector2(float.NaN, float.NaN));

		public EyeXGazePoint(Vector2 screen)
		{
			Screen = screen;
		}

		public Vector2 Screen { get; private set; }
	}

	public interface IEyeXDataProvider<T>
	{
		T Last { get; }
		void Start();
		void Stop();
	}

	public class EyeXHost
	{
		private static EyeXHost instance;
		private readonly GazePointProvider provider = new GazePointProvider();

		public static EyeXHost GetInstance()
		{
			if (instance == null)
			{
				instance = new EyeXHost();
			}
			return instance;
		}

		public IEyeXDataProvider<EyeXGazePoint> GetGazePointDataProvider(GazePointDataMode mode)
		{
			return provider;
		}

		/// <summary>
		/// Host side: the user now looks at this screen point, in pixels.
		/// </summary>
		public void Look(Vector2 screen)
		{
			provider.point = new EyeXGazePoint(screen);
		}

		private class GazePointProvider : IEyeXDataProvider<EyeXGazePoint>
		{
			private bool started;
			public EyeXGazePoint point = EyeXGazePoint.Invalid;

			public EyeXGazePoint Last { get { return started ? point : EyeXGazePoint.Invalid; } }

			public void Start()
			{
				started = true;
			}

			public void Stop()
			{
				started = false;
				point = EyeXGazePoint.Invalid;
			}
		}
	}
}
