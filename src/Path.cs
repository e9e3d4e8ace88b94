/*
 * Turns a list of point Transforms into a path of Segments and draws it as gizmos. Segments are
 * either straight lines between points or a Catmull-Rom spline cut into _subdivisions pieces per
 * section. Geometry is computed lazily: segments, length and GetSegmentAt call Recalculate when
 * NeedsUpdate reports a changed setting, points with no segments, or, outside play mode, a point
 * Transform that moved since the last snapshot. Each segment stores its start distance along the
 * path, which GetPositionAtDistance and GetPositionAtTime use to map a distance or time to a
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameFlow {

	/// <summary>
	/// Definition of a path or trajectory (A List of Transforms with visualization settings).
	/// </summary>
	[Help("en", "Visual representation of a path or trajectory.")]
	[Help("es", "Representación visual de una ruta o trayectoria.")]
	[AddComponentMenu("")]
	public sealed class Path : List, IDrawable {
		[SerializeField]
		private PathType		_pathType;
		[SerializeField]
		private int 			_subdivisions 	= 10;
		[SerializeField]
		private bool 			_closed;
		[SerializeField]
		private Color 			_color			= Color.yellow;
		[SerializeField]
		private bool 			_showLabels		= true;
		[SerializeField]
		private bool 			_settingsFoldout		= true;
		[SerializeField]
		private bool 			_pointsFoldout			= true;

		/// <summary>
		/// Multiplied into the color of unselected paths; this keeps their hue and scales alpha to
		/// 0.3.
		/// </summary>
		private static Color 	_dimmer 		= new Color( 1, 1, 1, 0.3f );
		
		private float 			_length;
		private Segment[]		_segments		= new Segment[ 0 ];
		private static float	_pointRadius		= 0.075f;
		private static float	_crosshairsRadius	= _pointRadius * 2.5f;
		
		private TransformSnapshot[]	_snapshots;
		
		private bool 			_needsUpdate;

		private Transform[] 	_transforms;
		private List<Transform>	_transformList 	= new List<Transform>();

		public PathType pathType {
			get { return _pathType; }
			set { _pathType = value; SetDirty(); }
		}
		
		public int subdivisions {
			get { return _subdivisions; }
			set { _subdivisions = value; SetDirty(); }
		}

		public bool closed {
			get { return _closed; }
			set { _closed = value; SetDirty(); }
		}

		public Color color {
			get { return _color; }
			// Color only affects drawing, so unlike the geometry setters this one does not mark
			// the path dirty.
			set { _color = value; }
		}
		
		protected override void OnLoad()
		{
			proxy = null;
		}
		
		public override Type GetDefaultType()
		{
			return typeof( Transform );
		}
		
		
		public void DrawGizmos( bool selected ) 
		{
			Color color = selected ? _color : _color * _dimmer;
			Draw( color, selected );
		}
	
		private void Draw( Color color, bool hightlightSelected )
		{
			if ( color.a == 0 )
				return;
			
			Gizmos.color = color;
			for ( int i = 0 ; i < this.segments.Length; i++ ) {
				Segment segment = _segments[ i ];
				Gizmos.DrawLine( segment.startPosition, segment.endPosition );
			}
			DrawPointMarkers( color, hightlightSelected, color );
		}
	
		private void DrawPointMarkers( Color color, bool hightlightSelected, Color selColor )
		{
			for ( int	i = IndexOfNextNonNullObjectFrom( 0 ); 
						i >= 0; 
						i = IndexOfNextNonNullObjectFrom( i + 1 ) ) {
				Transform t = GetObjectAt( i ) as Transform;
				if ( t != null ) {
					bool selected = HierarchyUtils.SelectionContains( t.gameObject );
					Gizmos.color = hightlightSelected && selected ? selColor : color;
	
					GizmosUtils.DrawSelectableAreaForPointAt( t.position, _pointRadius );
					GizmosUtils.Draw3DCrossHairs( t.position, _crosshairsRadius );

					// When highlighting, direction arrows appear only on selected points;
					// otherwise every point gets one.
					if ( !hightlightSelected || selected ) {
						GizmosUtils.SetHandlesColor( Color.magenta );
						float handleSize = GizmosUtils.GetHandleSize( t.position );
						GizmosUtils.DrawArrowCap( 0, t.position, t.rotation, handleSize );
					}
				}
			}
		}
		
		public Segment[] segments {
			get {
				if ( NeedsUpdate() ) {
					Recalculate();
				}
				return _segments;
			}
		}
	
		public float length {
			get {
				if ( NeedsUpdate() ) {
					Recalculate();
				}
				return _length;
			}
		}
		
		private bool NeedsUpdate()
		{
			bool ret = _needsUpdate;
			
			ret = ret || Count > 0 && _segments.Length == 0;

			// Snapshots exist only outside play mode, so at runtime moving a point does not
			// refresh the segments until SetDirty is called.
			ret = ret || !Application.isPlaying && AnySnapshotDiffers();

			return ret;
		}

		private void Recalculate()
		{
			// Null entries are dropped first, so segment counts and indices below refer to the
			// filtered points, not to list positions.
			FilterNonNullTransforms();
	
			switch ( _pathType ) {
				case PathType.Spline:	CalcSplineSegments();	break;
				case PathType.Linear:	CalcLinearSegments();	break;
			}

			CalcTotalLength();

			if ( !Application.isPlaying )
				CreateSnapshots();

			_needsUpdate	= false;
		}
		
		private void FilterNonNullTransforms() 
		{
			_transformList.Clear();
			for ( int	i = IndexOfNextNonNullObjectFrom( 0 ); 
						i >= 0; 
						i = IndexOfNextNonNullObjectFrom( i + 1 ) ) {
				_transformList.Add( GetObjectAt( i ) as Transform );
			}
			_transforms = _transformList.ToArray();
		}

		private void CreateSnapshots()
		{
			_snapshots = new TransformSnapshot[ _transforms.Length ];
			for ( int i = 0; i < _snapshots.Length ; i++ ) {
				_snapshots[ i ] = new TransformSnapshot( _transforms[ i ] );
			}
		}
		
		private bool AnySnapshotDiffers() 
		{
			if ( _snapshots == null )
				return false;
			
			for ( int i = 0 ; i < _snapshots.Length ; i++ ) {
				if ( _snapshots[ i ].Differs() )
					return true;
			}
			return false;
		}
				
		/// <summary>
		/// Example: 4 points give 3 segments when open or 4 when closed; 2 points give 1 either
		/// way; 0 or 1 point gives none.
		/// </summary>
		private int GetSegmentCount()
		{
			int n = _transforms.Length;
			return n >= 3 ? ( _closed ? n : n - 1 ) : n > 1 ? n - 1 : 0;
		}

		private void CalcSplineSegments()
		{
			// For splines each section is split into _subdivisions segments, so 4 closed points
			// with 10 subdivisions give 40.
			int segmentCount = GetSegmentCount() * _subdivisions;

			_segments = new Segment[ segmentCount ];

			int n 			= _transforms.Length;
			float offset 	= 0;

			// With two points, each end point is repeated as its own outer control point.
			if ( n == 2 ) 
				CalcSplineSection( 0, offset, 0, 0, 1, 1 );
	
			else if ( n > 2 ) {
				int section		= 0;
	
				// An open path repeats the first point as the control before it; a closed path
				// uses the last point instead, so the curve wraps around.
				if ( !_closed )
						offset += CalcSplineSection( section++, offset, 0, 0, 1, 2 );
				else	offset += CalcSplineSection( section++, offset, n - 1, 0, 1, 2 );

				for ( int i = 1; i < n - 2 ; i++ )
					offset += CalcSplineSection( section++, offset, i - 1, i, i + 1, i + 2 );
				
				if ( !_closed )
					CalcSplineSection( section, offset, n - 3, n - 2, n - 1, n - 1 );
				else {
					offset += CalcSplineSection( section++, offset, n - 3, n - 2, n - 1, 0 );
					// A closed path adds two more sections: one from the second-last point to the
					// last, and one from the last point back to the first.
					CalcSplineSection( section, offset, n - 2, n - 1, 0, 1 );
				}
			}
		}

		/// <summary>
		/// Fills the _subdivisions segments of one section between p2 and p3, using p1 and p4 as
		/// outer control points and interpolating rotation and scale alongside position. The last
		/// segment ends exactly at p3, r3 and s3 rather than at an accumulated t, so sections join
		/// without gaps. Returns the section's length; offset carries the running distance so each
		/// segment records where it starts.
		/// </summary>
		private float CalcSplineSection( int section, float offset, int pi1, int pi2, int pi3, int pi4 )
		{
			Vector3 p1		= _transforms[ pi1 ].position;
			Vector3 p2		= _transforms[ pi2 ].position;
			Quaternion r2	= _transforms[ pi2 ].rotation;
			Vector3 s2		= _transforms[ pi2 ].localScale;
			
			Vector3 p3		= _transforms[ pi3 ].position;
			Quaternion r3	= _transforms[ pi3 ].rotation;
			Vector3 s3		= _transforms[ pi3 ].localScale;
			
			Vector3 p4		= _transforms[ pi4 ].position;
			
			float startOffset	= offset;
			
			float t			= 0;
			float tinc		= 1.0f / _subdivisions;
			
			int si			= section * _subdivisions;
			
			Vector3 pt		= p2;			
			Quaternion rt	= r2;			
			Vector3 st		= s2;
			
			for ( int i = 0 ; i < _subdivisions - 1 ; i++ ) {
				t 					+= tinc;
				Vector3 p			= PathUtils.GetCatmullRomSplinePoint( p1, p2, p3, p4, t );
				Quaternion r		= Quaternion.Slerp( r2, r3, t );
				Vector3 s			= Vector3.Lerp( s2, s3,t );
				_segments[ si + i ] = new Segment( pt, p, rt, r, st, s, offset );
				offset				+= _segments[ si + i ].length;
				pt					= p;
				rt					= r;
				st = s;
			}
			
			_segments[ si + _subdivisions - 1 ]= new Segment( pt, p3, rt, r3, st, s3, offset );
			offset += _segments[ si + _subdivisions - 1 ].length;
			
			return offset - startOffset;
		}

		private void CalcLinearSegments()
		{
			int segmentCount	= GetSegmentCount();
			_segments			= new Segment[ segmentCount ];
			
			if ( segmentCount == 1 ) {
				Transform t0 	= _transforms[ 0 ];
				Transform t1 	= _transforms[ 1 ];
				_segments[ 0 ] 	= new Segment(														
										t0.position, t1.position,
										t0.rotation, t1.rotation,
										t0.localScale, t1.localScale,
										0 );
			} else if ( segmentCount > 1 ) {
				int si 			= 0;
				// n is the index of the last point. The loop makes one segment per neighbouring
				// pair, and the closing segment runs from point n back to point 0.
				int n			= _transforms.Length - 1;
				float length 	= 0;
				
				for ( int i = 0 ; i < n ; i++ ) {
					Transform t1 	= _transforms[ i ];
					Transform t2 	= _transforms[ i + 1 ];
					_segments[ si ] = new Segment(
										t1.position, t2.position,
										t1.rotation, t2.rotation,
										t1.localScale, t2.localScale,
										length );
					length             += _segments[ si++ ].length;
				}
				
				if ( _closed ) {
					Transform p1 		= _transforms[ n ];
					Transform p2 		= _transforms[ 0 ];
					_segments[ si ]		= new Segment(
											p1.position,
											p2.position,
											p1.rotation, p2.rotation,
											p1.localScale, p2.localScale,
											length );
				}
			}
		}

		private void CalcTotalLength()
		{
			_length = 0;
			for ( int i = 0 ; i < _segments.Length ; i++ ) {
				_length += _segments[ i ].length;
			}
		}

		public Transform GetTransformAt( int index )
		{
			return GetObjectAt( index ) as Transform;
		}
		
		public Segment GetSegmentAt( float t )
		{
			// Reading the length getter may already trigger a recalculation. point is the distance
			// along the path that t selects, with t clamped to the range 0 to 1.
			float point = length * Mathf.Clamp01( t );
			if ( NeedsUpdate() ) {
				Recalculate();
			}
			for  ( int i = 0; i < segments.Length; i++ ) {
				Segment segment = _segments[ i ];
				// Returns the first segment whose limit is at or above the target distance; null
				// when there are no segments.
				if ( point <= segment.limit )
					return segment;
			}
			return null;
		}
		
		/// <summary>
		/// Position at the given distance along the path, measured from its end when Backward.
		/// </summary>
		public Vector3 GetPositionAtDistance( float distance, MotionDirection direction )
		{
			// Example: length 10 and distance 3 give t 0.3, or 0.7 when Backward. A segment with
			// offset 2 and length 2 then gives a local position of (3 - 2) / 2 = 0.5. Distances
			// past either end clamp to the first or last point.
			float t = length > 0 ? distance / length : 0;
			t = direction == MotionDirection.Backward ? 1.0f - t : t;
			Segment segment = GetSegmentAt( t );
			if ( segment == null )
				return Vector3.zero;
			float offset = segment.length > 0 ? ( Mathf.Clamp01( t ) * length - segment.offset ) / segment.length : 0;
			return segment.GetPosition( offset );
		}

		/// <summary>
		/// Position at the given time of a run along the whole path that lasts duration.
		/// </summary>
		public Vector3 GetPositionAtTime( float time, float duration, MotionDirection direction )
		{
			// A duration of 0 or less jumps to the full length, which is the end of the path, or
			// the start when Backward.
			return GetPositionAtDistance( duration > 0 ? length * time / duration : length, direction );
		}
		
		public void SetDirty()
		{
			_needsUpdate = true;
		}
		
		public void AddPoint( Transform t )
		{
			AddValue( t );
			SetDirty();
		}
		
		public override string GetTypeForSelectors()
		{
			return pathType.ToString() + " Path";
		}

	}
}
