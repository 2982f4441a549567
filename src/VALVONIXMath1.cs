using UnityEngine;

[ExecuteInEditMode]
public class VALVONIXMath1 : MonoBehaviour {

	/// <summary>
	/// One arc of a biarc: position is center + axis1*cos(a) + axis2*sin(a) for a from 0 to
	/// m_angle; a zero radius marks a straight segment.
	/// </summary>
	public struct tBiarcInterp_Arc
	{
		public Vector3 m_center;
		public Vector3 m_axis1;
		public Vector3 m_axis2;
		public float m_radius;
		public float m_angle;
		public float m_arcLen;
	}
	
	public Transform mStartPoint;
	public Transform mEndPoint;
	public float mFloat = 0.0f;
	public float mAngle = 0.0f;
	public float mRadius = 0.0F;
	public tBiarcInterp_Arc a;
	public tBiarcInterp_Arc b;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Finds the circle that leaves point along tangent and passes through point + pointToMid; a
	/// zero radius with zero angle means the two are collinear and the arc is a straight segment.
	/// </summary>
	public void BiarcInterp_ComputeArc(out Vector3 pCenter,		//out: Centre of arc
	                                   out float pRadius,		//out: Radius of arc (0 if arc is a line segment)
	                                   out float pAngle,		//out: arc angle
	                                   Vector3 point,			//inp: start of arc
	                                   Vector3 tangent,			//inp: tangent direction at start of arc
	                                   Vector3 pointToMid)		//inp:
	{
		// The result of this check is discarded, so a tangent that is not unit length is not
		// rejected here.
		Vec_IsNormalized (tangent);
		
		Vector3 c = Vector3.Cross (pointToMid, tangent);
		Vector3 r = Vector3.Cross (tangent, c);
		// d is zero when pointToMid lies along the tangent, so no finite circle exists and the
		// line-segment branch is taken.
		float d = 2.0f * Vector3.Dot (r, pointToMid);
		if (Mathf.Abs (d) < float.Epsilon)
		{
			//handle case where arc is a line segment.
			pCenter = point + pointToMid * 0.5f;
			pRadius = 0.0f;
			pAngle = 0.0f;
		}
		else
		{
			// Scales r so the center is equidistant from point and point + pointToMid.
			float f = Vector3.Dot (pointToMid, pointToMid) / d;
			pCenter = point + (r * f);			//computed center of turning circle
			
			Vector3 pf = r;						//axis1
			float l = Vector3.Magnitude (pf);
			
			// The radius is |f| times |r|, so it stays positive whichever side of the tangent the
			// center lies on.
			float pr = Mathf.Abs (f * l);		//radius of circle
			float ph;							//arc angle (0 for aligned tangents...)
			if (pr < float.Epsilon)
			{
				ph = 0.0f;
			}
			else
			{
				float fRrInv = 1.0f / pr;
				Vector3 fc1 = point - pCenter;
				Vector3 fUnit1 = fc1 * fRrInv;
				
				fc1 = fc1 + pointToMid;
				fc1 = fc1 * fRrInv;
				float doti = Vector3.Dot (r, pointToMid);
				ph = Mathf.Acos (Vector3.Dot (fUnit1, fc1)) * Mathf.Sign (doti);
			}
			
			pRadius = pr;
			pAngle = ph;
		}
	}
    
	/// <summary>
	/// Splits the path from p1 to p2 into two arcs that meet with a shared tangent; both tangents
	/// are expected to be unit length.
	/// </summary>
	public void BiarcInterp_ComputeArcs(out tBiarcInterp_Arc pArc1,		//out: first arc
	                                  out tBiarcInterp_Arc pArc2,		//out: second arc
	                                  Vector3 p1,						//inp: start point
	                                  Vector3 t1,						//inp: tangent at p1 (normalized)
	                                  Vector3 p2,						//inp: end point
	                                  Vector3 t2)						//inp: tangent at p2 (normalized)
	{
		
		// From the two points we can create a vector hetween them, which is the chord of the circle formed by both
		// arcs together.
		Vector3 c = p2 - p1;

		float d = Vector3.Dot (c, c);
		// Coincident end points give two zero-length arcs, so the interpolator must treat them
		// specially.
		if (d < float.Epsilon)
		{
			// Point is on point. 2 arcs with radius 0.
			pArc1.m_center = p1;
			pArc1.m_radius = 0.0f;
			pArc1.m_axis1 = c;			//careful: 0 vectors! these won't work as axes.
			pArc1.m_axis2 = c;			//for actual interpolation, we'll treat 0 radius arcs specially.
			pArc1.m_angle = 0.0f;
			pArc1.m_arcLen = 0.0f;
			
			pArc2.m_center = p1;
			pArc2.m_radius = 0.0f;
			pArc2.m_axis1 = c;
			pArc2.m_axis2 = c;
			pArc2.m_angle = 0.0f;
			pArc2.m_arcLen = 0.0f;
			return;
		}

		// p and t now contain the intersection on the chord between two arcs, and the arcs' respective tangents.
		// To determine the ratio of arc1 / (arc1 + arc2), we scale the chord with this ratio.
		// p + t is now a vertex of an isosceles triangle, consisting of scaled chord (base) and two legs which 
		// correspond to the two arcs.
		// [p1 + t1] =  p             [p2 + t2]
		// *---_		           _--*
		// |    ---__            __-  |
		// |		  ---_  _---	     |
		//	\		      --*  	     /
		//   \		      |		     /
		//    \			  |		    /
		//     \		  |		   /
		//      \		  | 	  /
		//       \_	      |	    _/
		//		   --*[p2 +(p1/2) - (t2/2)]--
		//       _-* [p1 +(p1/2) + (t1/2)]  -_
		// p1    	                             p2
		// We could see them directly on the chord if they were scaled by t2 and t1 instead of scaling the chord.
		// Because of the reciprocal sizes of the arcs, we can use a combined scale factor for both.
		// [p2 +(p1/2) - (t2/2)]--* [p1 +(p1/2) + (t1/2)]
		// We use ((p + t) * 0.5f) as the sum of both intersections.
		// Now with both vertexes and an arc from both sides from p1 -> [p2 +(p2/2) - (t2/2)] and 
		// [p1 +(p1/2) + (t1/2)] -> p2, we can define a radius and arc angle each, which we will use in the 
		// interpolation routine.
		
		//computed biarc
		Vector3 pqta = t1 + t2;

		float ag = Vector3.Dot (c, pqta);
		float ah = Vector3.Dot (t1, t2);	//0,0..1.0, relationship of both tangents. (for relationship to radii and scale)
		
		// ai is zero when the tangents are equal, because dot(t1, t2) is 1 for parallel unit
		// vectors; the quadratic then degenerates.
		float ai = 2.0f * (1.0f - ah);		// (for shearing)
		float t;
		if (ai < float.Epsilon)
		{
			float ag2 = Vector3.Dot (c, t2);
			// Equal tangents perpendicular to the chord: the path becomes two semicircles, each
			// with radius a quarter of the chord length.
			if (Mathf.Abs (ag2) < float.Epsilon)
			{
				//special case (259): tangents are perpendicuar to (p2 - t1) (arcs are semicircles)

				//compute radius
				float r = Mathf.Sqrt (d);	//sqrt(|c|^2)
				
				float precompDotCT2Inv = 1.0f / d;	//inverse precmputed dot(p2-p1, p2-p1)

				Vector3 crossCT2 = Vector3.Cross (c, t2);
				Vector3 tangentCTarc = Vector3.Cross (crossCT2, c);
				
				//initialize arc1 (semicircle)
				{
					// Example: a chord of length 4 gives radius 1 and arc length PI for each
					// semicircle.
					float semiRadius1 = r * 0.25f;
					Vector3 axis1 = (c * -0.25f);
					
					pArc1.m_center = p1 - axis1;
					pArc1.m_radius = semiRadius1;
					pArc1.m_axis1 = axis1;
					pArc1.m_axis2 = tangentCTarc * (semiRadius1 * precompDotCT2Inv);
					pArc1.m_angle = Mathf.PI;
					pArc1.m_arcLen = Mathf.PI * semiRadius1;
				}
				//initialize arc2 (semicircle)
				{
					float semiRadius2 = r * 0.25f;
					Vector3 axis1 = (c * -0.25f);
					pArc2.m_center = p2 + axis1;
					pArc2.m_radius = semiRadius2;
					pArc2.m_axis1 = axis1 * -1.0f;
					pArc2.m_axis2 = tangentCTarc * (-semiRadius2 * precompDotCT2Inv);
					pArc2.m_angle = Mathf.PI;
					pArc2.m_arcLen = Mathf.PI * semiRadius2;
				}
				return;
			}
			// Only reached when ag2 is at least float.Epsilon in magnitude, so the divisor is not
			// zero.
			t = d / (4.0f * ag2);	//this cannot cause a div by 0 afaict (4.0f * ag2)
		}
		else
		{
			float ax1 = ag * ag + ai * d;

			t = (-ag + Mathf.Sqrt (ax1)) / ai;
		}
		
		//scale points by ratio of the two arcs.
		Vector3 av = t1 - t2;
		av = p1 + p2 + av * t;
		
		// halve av, which is the bisector of (p1 + t1), (p2 + t2), and pa.
		av = av * 0.5f;
		
		//determine the axes from p1 and p2.
		Vector3 axis1_0 = (av - p1);
		Vector3 axis2_0 = (av - p2);
		
		Vector3 arc1_center;
		float arc1_radius;
		float arc1_angle;
		
		Vector3 arc2_center;
		float arc2_radius;
		float arc2_angle;
		
		BiarcInterp_ComputeArc (out arc1_center, out arc1_radius, out arc1_angle, 
		                        p1, t1, axis1_0);
		
		BiarcInterp_ComputeArc (out arc2_center, out arc2_radius, out arc2_angle, 
		                        p2, t2, axis2_0);

		//correct the angles in case the arc p [p2 +(p2/2) - (t2/2)]--* [p1 +(p1/2) + (t1/2)]
		//points away from the tangent on both ends.
		if (t < 0)
		{
			arc1_angle = Mathf.Sign (arc1_angle) * Mathf.PI * 2.0f - arc1_angle;
			arc2_angle = Mathf.Sign (arc2_angle) * Mathf.PI * 2.0f - arc2_angle;
		}
		//initialize arc1
		pArc1.m_center   = arc1_center;
		pArc1.m_radius   = arc1_radius;
		pArc1.m_axis1    = (p1 - arc1_center);
		pArc1.m_axis2    = t1 * arc1_radius;
		pArc1.m_angle    = arc1_angle;
		// A zero-radius arc is straight, so its length is the distance to the join instead of
		// radius times angle.
		pArc1.m_arcLen   = arc1_radius == 0.0f ? Vector3.Magnitude (axis1_0) : Mathf.Abs(arc1_radius * arc1_angle);

		//initialize arc2
		pArc2.m_center   = arc2_center;
		pArc2.m_radius   = arc2_radius;
		pArc2.m_axis1    = (p2 - arc2_center);
		// axis2 is negated so that arc2, which is swept backwards from p2, heads away along the
		// tangent.
		pArc2.m_axis2    = (t2 * -arc2_radius);
		pArc2.m_angle    = arc2_angle;
		pArc2.m_arcLen   = arc2_radius == 0.0f ? Vector3.Magnitude (axis2_0) : Mathf.Abs (arc2_radius * arc2_angle);
	}
	
	
	/// <summary>
	/// frac runs from 0 to 1 over the combined length; values outside that range fall into the
	/// second arc and extrapolate it.
	/// </summary>
	public void BiarcInterp(out Vector3 pResult,			//out
	                        tBiarcInterp_Arc arc1,	//inp
	                        tBiarcInterp_Arc arc2,	//inp
	                        float frac)					//inp: The fraction of biarc to interpolate. 
	{
		float l = arc1.m_arcLen + arc2.m_arcLen;
		float s = frac * l;
		// The split is by arc length, so equal frac steps give equal distances along the path.
		if (s < arc1.m_arcLen)
		{
			// Interpolate the first arc
			if (arc1.m_arcLen < float.Epsilon)
			{
				pResult = arc1.m_center + arc1.m_axis1;
			}
			else
			{
				float t = s / arc1.m_arcLen;
				if (arc1.m_radius == 0.0f)
				{
					// A straight arc runs from center + axis1 at t = 0 to center - axis1 at t = 1.
					pResult = arc1.m_center + arc1.m_axis1 * (-t * 2.0f + 1.0f);
				}
				else
				{
					float a = (arc1.m_angle * t);
					float si = Mathf.Sin (a);
					float co = Mathf.Cos (a);
					pResult = arc1.m_center + (arc1.m_axis1 * co);
					pResult = pResult + (arc1.m_axis2 * si);
				}
			}
		}
		else
		{
			// Interpolate the second arc
			if (arc2.m_arcLen < float.Epsilon)
			{
				pResult = arc2.m_center + arc2.m_axis1;
			}
			else
			{
				float t = (s - arc1.m_arcLen) / arc2.m_arcLen;
				if (arc2.m_radius == 0.0)
				{
					pResult = arc2.m_center + arc2.m_axis1 * (t * 2.0f - 1.0f);
				}
				else
				{
					// The second arc is swept with 1 - t so that it ends at p2, where a is 0 and
					// the point is center + axis1.
					float a = (arc2.m_angle * (1.0f - t));
					float si = Mathf.Sin (a);
					float co = Mathf.Cos (a);
					pResult = (arc2.m_center + (arc2.m_axis1 * co));
					pResult = pResult + (arc2.m_axis2 * si);
				}
			}
		}
	}

	public bool Vec_IsNormalized (Vector3 value)
	{
		float lengthSquared = Vector3.Dot (value, value);
		// Only an exact squared length of 1 passes; no tolerance is applied.
		return lengthSquared >= 1.0f && lengthSquared <= 1.0f;
	}

}
