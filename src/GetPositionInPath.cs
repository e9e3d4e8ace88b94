/*
 * Computes a world position on a Path and writes it to the output variable. The public properties
 * each read a variable with the matching serialized field as the fallback. _reference chooses
 * whether OnExecute looks up a path node by index, asks for the position at a distance, or asks
 * for the position at a time within a duration. The last two modes also take a direction. Nothing
 * is written when no output is set or no Path resolves.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets a position in the specified Path component.")]
    [Help("es", "Obtiene una posición del componente Path especificado.")]
    public sealed class GetPositionInPath : Function
    {
        /// <summary>
        /// Point uses only the point index, Distance uses distance and direction, and Time uses
        /// time, duration and direction. Fields belonging to the unused modes are ignored.
        /// </summary>
        public enum Reference
        {
            Point,
            Distance,
            Time
        }

        [SerializeField] private Path _path;
        [SerializeField] private Variable _pathVar;
        [SerializeField] private Reference _reference;
        [SerializeField] private int _point;
        [SerializeField] private Variable _pointVar;
        [SerializeField] private float _distance;
        [SerializeField] private Variable _distanceVar;
        [SerializeField] private float _time;
        [SerializeField] private Variable _timeVar;
        /// <summary>
        /// Defaults to 1, so a new block passes a nonzero duration alongside time to
        /// GetPositionAtTime.
        /// </summary>
        [SerializeField] private float _duration = 1f;
        [SerializeField] private Variable _durationVar;
        [SerializeField] private MotionDirection _direction;
        [SerializeField] private Variable _directionVar;

        public Path path
        {
            get { return _pathVar.GetComponent<Path>(_path); }
        }

        public Reference reference
        {
            get { return _reference; }
        }

        public int point
        {
            get { return _pointVar.GetValue(_point); }
        }

        public float distance
        {
            get { return _distanceVar.GetValue(_distance); }
        }

        public float time
        {
            get { return _timeVar.GetValue(_time); }
        }

        public float duration
        {
            get { return _durationVar.GetValue(_duration); }
        }

        public MotionDirection direction
        {
            get { return (MotionDirection)_directionVar.GetValue(_direction); }
        }

        protected override void OnReset()
        {
            _path = gameObject.GetComponent<Path>();
        }

        protected override void OnExecute()
        {
            if (_output == null)
            {
                return;
            }
            Path path = this.path;
            if (path == null)
            {
                return;
            }
            switch (_reference)
            {
                case Reference.Point:
                    // When GetTransformAt returns null, the output is left unchanged rather than
                    // cleared.
                    Transform node = path.GetTransformAt(point);
                    if (node != null)
                    {
                        _output.SetValue(node.position);
                    }
                    break;

                case Reference.Distance:
                    _output.SetValue(path.GetPositionAtDistance(distance, direction));
                    break;

                case Reference.Time:
                    _output.SetValue(path.GetPositionAtTime(time, duration, direction));
                    break;
            }
        }
    }
}
