/*
 * Calls a named method on the MonoBehaviours of a target GameObject through Unity's message
 * system, and can also reach its children or its ancestors. Each setting is a serialized field
 * paired with a linked Variable, and the public properties resolve the pair on every read.
 * OnExecute gathers the resolved values and passes them to the static Execute. Execute picks
 * SendMessage, BroadcastMessage or SendMessageUpwards from the broadcasting mode.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Calls the specified method on every MonoBehaviour of the target GameObject.")]
    [Help("es", "Ejecuta el método especificado en cada MonoBehaviour del GameObject objetivo.")]
    public sealed class SendMessage : Action
    {
        /// <summary>
        /// None reaches only the target itself, Children adds every descendant, and Ancestors adds
        /// each parent up to the root.
        /// </summary>
        public enum Broadcasting
        {
            None,
            Children,
            Ancestors,
        }
        
        [SerializeField]
        private GameObject _target;
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private string _method = "";
        [SerializeField]
        private Variable _methodVar;
        /// <summary>
        /// FormerlySerializedAs lets data saved under the old field name _parameterVar keep loading
        /// into this field.
        /// </summary>
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_parameterVar")]
        private Variable _valueVar;
        [SerializeField]
        private Broadcasting _broadcasting;
        [SerializeField]
        private Variable _broadcastingVar;
        [SerializeField]
        private bool _requireReceiver = false;
        [SerializeField]
        private Variable _requireReceiverVar;

        public GameObject target
        {
            get { return _targetVar.GetValue(_target) as GameObject; }
        }
        
        public string method
        {
            get { return _methodVar.GetValue(_method); }
        }
        
        /// <summary>
        /// Unlike the other settings there is no serialized field here; the parameter is whatever
        /// the linked Variable returns.
        /// </summary>
        public object value
        {
            get { return _valueVar.GetValue(); }
        }
        
        public Broadcasting broadcasting
        {
            // The enum is boxed to Enum so the Enum-typed GetValue is used, and the result is cast
            // back to Broadcasting.
            get { return (Broadcasting)_broadcastingVar.GetValue((Enum)_broadcasting); }
        }
        
        public bool requireReceiver
        {
            get { return _requireReceiverVar.GetValue(_requireReceiver); }
        }

        protected override void OnExecute()
        {
            Execute(target, method, value, broadcasting, requireReceiver);
        }
        
        public static void Execute(GameObject target, string method, object parameterValue, Broadcasting broadcasting, bool requireReceiver)
        {
            if (target == null)
            {
                return;
            }
            // A null or empty method name ends the call before any message is sent.
            if (string.IsNullOrEmpty(method))
            {
                return;
            }
            
            // With RequireReceiver, Unity logs an error when no component on the reached objects
            // has the method; DontRequireReceiver stays silent.
            var options = (requireReceiver) ? SendMessageOptions.RequireReceiver : SendMessageOptions.DontRequireReceiver;
            
            // A broadcasting value outside the three cases matches no branch, and nothing is sent.
            switch (broadcasting)
            {
                case Broadcasting.None:
                    target.SendMessage(method, parameterValue, options);
                    break;
                case Broadcasting.Children:
                    target.BroadcastMessage(method, parameterValue, options);
                    break;
                case Broadcasting.Ancestors:
                    target.SendMessageUpwards(method, parameterValue, options);
                    break;
            }
        }

        /// <summary>
        /// The delegate path calls Skip rather than sending any message.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
