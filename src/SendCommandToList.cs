/*
 * Sends one command, named by a string, to each GameObject held in a List, walking the list
 * forward or backward. The component reads the command id and restart flag through their linked
 * Variables. It passes them, with the list from GetList, to the static Execute, which code can
 * also call directly. Execute filters the entries and hands each GameObject in turn to
 * SendCommand.Execute.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Sends a Command to all objects contained in the specified List.")]
    [Help("es", "Envía un comando (Command) a todos los objetos contenidos en la List especificada.")]
    public sealed class SendCommandToList : ListAction
    {
        /// <summary>
        /// Sets which way the list is walked; for a list holding A, B and C, FromLastToFirst sends
        /// to C, then B, then A.
        /// </summary>
        public enum Order
        {
            FromFirstToLast,
            FromLastToFirst
        }
        
        [SerializeField]
        private string _commandId;
        [SerializeField]
        private Variable _commandIdVar;
        [SerializeField]
        private bool _restart = true;
        [SerializeField]
        private Variable _restartVar;
        [SerializeField]
        private Order _order = Order.FromFirstToLast;

        /// <summary>
        /// Evaluated on every read by passing _commandId to the linked Variable's GetValue, so
        /// OnExecute picks up the current value each run.
        /// </summary>
        public string commandId
        {
            get { return _commandIdVar.GetValue(_commandId); }
        }
        
        public bool restart
        {
            get { return _restartVar.GetValue(_restart); }
        }
        
        protected override void OnExecute()
        {
            // The order is taken straight from _order, with no Variable behind it, unlike the
            // command id and restart flag.
            Execute(GetList(), commandId, restart, _order);
        }
        
        public static void Execute(List list, string commandId, bool restart, Order order = Order.FromFirstToLast)
        {
            if (list == null)
            {
                return;
            }
            // Lists of any other data type are ignored as a whole, since only object entries can
            // hold GameObjects.
            if (list.dataType != DataType.Object)
            {
                return;
            }
            
            if (order == Order.FromFirstToLast)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Entries that are null or are not GameObjects, such as a component reference,
                    // fail the as cast and are skipped without stopping the loop.
                    GameObject target = list.GetObjectAt(i) as GameObject;
                    if (target != null)
                    {
                        SendCommand.Execute(target, commandId, restart);
                    }
                }
            }
            else
            {
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    GameObject target = list.GetObjectAt(i) as GameObject;
                    if (target != null)
                    {
                        SendCommand.Execute(target, commandId, restart);
                    }
                }                
            }
        }
    }
}
