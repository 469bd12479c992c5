/// <summary>
/// Quadratic curve sampled into steps + 1 points, then walked at constant distance-based speed
/// rather than by raw curve parameter.
/// </summary>
public class Bezier
{
	private UnityEngine.Vector3 startPoint;
	private UnityEngine.Vector3 controlPoint;
	private UnityEngine.Vector3 endPoint;

	private float CurveX;
	private float CurveY;
	private float CurveZ;

	private float CurveXApprox;
	private float CurveYApprox;
	private float CurveZApprox;

	private float bezierTime;
	private int steps = 10;

	private UnityEngine.Vector3[] curvePositions;
	private float[] curvePositionsDistanceToNext;
	private float[] curvePositionPercentCompleteness;
	private float[] curvePositionDistanceFromStartToPoint;
	private float distance;

	private UnityEngine.Vector3 pointToLookAt;
	private float pointToLookAtInterPosition;

	private UnityEngine.Vector3[] debugPosition;

	private float interPointPosition;

	public Bezier(UnityEngine.Vector3 startPoint, UnityEngine.Vector3 controlPoint, UnityEngine.Vector3 endPoint)
	{
		this.startPoint = startPoint;
		this.controlPoint = controlPoint;
		this.endPoint = endPoint;

		// Holds one extra sample past t = 1 so index i + 1 stays in range; only the first steps +
		// 1 samples feed the distances.
		curvePositions = new UnityEngine.Vector3[steps + 2];
		curvePositionsDistanceToNext = new float[steps + 1];
		curvePositionPercentCompleteness = new float[steps + 1];
		curvePositionDistanceFromStartToPoint = new float[steps + 1];

		// Progress along the curve as a fraction from 0 to 1 of its total length, not the curve
		// parameter.
		bezierTime = 0;

		BezierCurvePositions();
		BezierCurveDistance();
	}

	public void ChangePoints(UnityEngine.Vector3 startPoint, UnityEngine.Vector3 controlPoint, UnityEngine.Vector3 endPoint)
	{
		this.startPoint = startPoint;
		this.controlPoint = controlPoint;
		this.endPoint = endPoint;

		bezierTime = 0;

		BezierCurvePositions();
		BezierCurveDistance();
	}

	/// <summary>
	/// With steps = 10 the samples sit at t = 0, 0.1, ..., 1.0, plus the extra one at 1.1.
	/// </summary>
	private void BezierCurvePositions()
	{
		for (int i = 0; i < steps + 2; i++)
		{
			curvePositions[i] = BezierCurvePosition((float)i / steps);
		}
	}

	private UnityEngine.Vector3 BezierCurvePosition(float time)
	{
		//Bezier formula taken from Wikipedia:
		//https://en.wikipedia.org/wiki/B%C3%A9zier_curve
		//
		//(1 - t)^2 * P0 + 2(1 - t)t * P2 + t^2 * P1, where t is a number between 0 and 1

		CurveXApprox = ((1.0f - time) * (1.0f - time)) * startPoint.x + 2 * time * (1.0f - time) * controlPoint.x + (time * time) * endPoint.x;
		CurveYApprox = ((1.0f - time) * (1.0f - time)) * startPoint.y + 2 * time * (1.0f - time) * controlPoint.y + (time * time) * endPoint.y;
		CurveZApprox = ((1.0f - time) * (1.0f - time)) * startPoint.z + 2 * time * (1.0f - time) * controlPoint.z + (time * time) * endPoint.z;

		return new UnityEngine.Vector3(CurveXApprox, CurveYApprox, CurveZApprox);
	}

	private void BezierCurveDistance()
	{
		distance = 0;

		//Calculates the distance from point to point on bezier curve.
		//and the total distance of the whole curve.

		for (int i = 0; i < steps + 1; i++)
		{
			// Cumulative length up to sample i; the last sample's gap is forced to 0 so the total
			// covers only t = 0 to 1.
			curvePositionDistanceFromStartToPoint[i] = distance;

			if (i != steps)
			{
				curvePositionsDistanceToNext[i] = UnityEngine.Vector3.Distance(curvePositions[i], curvePositions[i + 1]);
			}
			else
			{
				curvePositionsDistanceToNext[i] = 0;
			}

			distance += curvePositionsDistanceToNext[i];
		}

		//Calculates the percentage of completeness of each bezier point.
		//Example: Point A has 0.0f and point C has 1.0f so that point B has 0.5f if it's placed in the middle.
		//This is used to calculate the position we want to go on the curve.

		float distanceTofinish = 0;

		// Each entry is the fraction of total length reached at that sample, e.g. gaps of 2, 2 and
		// 4 give 0, 0.25, 0.5 and then 1.0.
		for (int i = 0; i < steps + 1; i++)
		{
			curvePositionPercentCompleteness[i] = distanceTofinish;

			// A zero total length, when all three points coincide, makes these fractions NaN.
			distanceTofinish += (curvePositionsDistanceToNext[i] / distance);
		}
	}

	/// <summary>
	/// Advances by deltaTime * speed / length, so speed 2 on a curve of length 10 adds 0.2 per
	/// second and takes 5 seconds end to end.
	/// </summary>
	public UnityEngine.Vector3 BezierPosition(float speed)
	{
		bezierTime += UnityEngine.Time.deltaTime * speed / distance; //Since speed is divided by distance, the speed stays constant. Thus we don't go faster on "long" draws.

		DrawBezierCurve(UnityEngine.Color.white);

		UnityEngine.Vector3 position = new UnityEngine.Vector3();

		float distancePosition = 0.0f;
		interPointPosition = 0.0f;

		pointToLookAtInterPosition = 0.0f;

		// Finds the first sample whose completeness reaches the current progress; the segment
		// before it holds the position.
		for (int i = 1; i < steps + 1; i++)
		{
			if (bezierTime <= curvePositionPercentCompleteness[i])
			{
				//Distance position refers to the current distance of the bezier curve from start to finish

				distancePosition = bezierTime * distance;

				//pointToLookAt lets us see what our target will be after we have done one movement from A to be in B.
				//This is used in order to look at our target ramped up, so that we won't appear to look straight down if we jump.

				pointToLookAtInterPosition = (distancePosition + 0.5f - curvePositionDistanceFromStartToPoint[i - 1]) / curvePositionsDistanceToNext[i - 1];
				// The look target is half a unit further along and may spill past the segment end,
				// since the interpolation is not clamped.
				pointToLookAt = interpolateBetweenPoints(curvePositions[i - 1], curvePositions[i], pointToLookAtInterPosition);

				//interPointPosition refers to the position between point A and B. Usually this will be some kind of decimal like 0.1231231232

				interPointPosition = (distancePosition - curvePositionDistanceFromStartToPoint[i - 1]) / curvePositionsDistanceToNext[i - 1];

				//interPointPosition is then passed in to the interploation function that lerps(lol) the objects position between point A and B.
				//This is what is causing the actual movement of the player, and returns Vector3.
				position = interpolateBetweenPoints(curvePositions[i - 1], curvePositions[i], interPointPosition);
				// Once progress passes 1 no segment matches and the zero vector is returned, so
				// callers must stop or call ChangePoints first.
				break;
			}
		}

		return position;
	}

	public UnityEngine.Vector3 getPointToLookAt()
	{
		return pointToLookAt;
	}

	public UnityEngine.Vector3 interpolateBetweenPoints(UnityEngine.Vector3 pointA, UnityEngine.Vector3 pointB, float t)
	{
		return pointA + (pointB - pointA) * t;
	}

	public void DrawBezierCurve(UnityEngine.Color color)
	{
		for (int i = 0; i < steps; i++)
		{
			UnityEngine.Debug.DrawLine(curvePositions[i], curvePositions[i + 1], color);
		}
	}

	public void DumpArrays()
	{
		string dump = string.Empty;

		foreach (UnityEngine.Vector3 value in curvePositions)
		{
			dump += value + ",  ";
		}
		dump += "\nDistanceToNext:";

		foreach (float value in curvePositionsDistanceToNext)
		{
			dump += value + ",  ";
		}

		dump += "\nPercentCompleteness";
		foreach (float value in curvePositionPercentCompleteness)
		{
			dump += value + ",  ";
		}

		dump += "\nDistanceFromStart";
		foreach (float value in curvePositionDistanceFromStartToPoint)
		{
			dump += value + ",  ";
		}

		UnityEngine.Debug.Log(dump);
	}
}
