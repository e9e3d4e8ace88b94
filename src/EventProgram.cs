/*
 * Program that runs its actions in answer to events, subscribing to event controllers over a
 * chosen range. The range is one target GameObject, that object's hierarchy, the scene, or the
 * GameObjects in a List component. Loading sets up the sequence and caches parameters, and it
 * subscribes only in play mode. When an accepted event arrives, parameters are filled from it and
 * the program executes. On destroy the subclass's unregister hook runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameFlow
{
	[HideInSelector]
	public abstract class EventProgram : Program, IEventListener
	{
		[SerializeField] private GameObject _listeningTarget;
		[SerializeField] private List _listeningList;
		[SerializeField] private EventListeningRange _listeningRange = EventListeningRange.GameObject;

		protected EventProgram() {}
		
		public EventListeningRange listeningRange { get { return _listeningRange; } }

		public GameObject listeningTarget
		{
			get
			{
				// At play time an unset target falls back to this program's own GameObject; in the
				// editor it stays null.
				if (_listeningTarget == null && Application.isPlaying)
					return gameObject;
				return _listeningTarget;
			}
		}
		
		public List listeningList { get { return _listeningList; } }

		/// <summary>
		/// By default it listens on its own GameObject and uses that GameObject's List component,
		/// or null if there is none.
		/// </summary>
		internal override void _OnReset()
		{
			_listeningTarget = gameObject;
			_listeningList = gameObject.GetComponent<List>();
			base._OnReset();
		}

		/// <summary>
		/// An orphaned program has already been destroyed by OrphanityCheck, so it skips everything
		/// else, the OnLoad hook included.
		/// </summary>
		internal override void _OnLoad()
		{
			if (OrphanityCheck())
				return;
			
			_InitSequence();
			CacheParameters();
			
			if (Application.isPlaying)
				RegisterAsListener();
			
			// The component stays disabled after loading. SetEnabled below keeps it disabled and
			// records the requested state in enabledInEditor, which IsListening and AcceptEvent
			// read.
			enabled = false;
			
			OnLoad();
		}

		protected virtual void CacheParameters()
		{}

		protected virtual void RegisterAsListener()
		{}

		/// <summary>
		/// For the GameObject range this returns a one-element array, or null when the target has
		/// no controller and none is created. The hierarchy and list ranges return only the
		/// controllers that took the subscription.
		/// </summary>
		protected EventController[] RegisterAsListener(Type eventType, Type controllerType, EventController.CreateControllerDelegate CreateController)
		{
			var controllers =  null as EventController[];
			switch (listeningRange)
			{
			case EventListeningRange.GameObject:
				var controller = EventController.GetControllerInGameObject(controllerType, listeningTarget, CreateController);
				if (controller != null)
				{
					controller.AddListener(this, eventType);
					controllers = new [] {controller};
				}
				break;
			case EventListeningRange.GameObjectHierarchy:
				controllers = EventController.GetControllersInHierarchyOf(controllerType, listeningTarget, CreateController);
				controllers = SubscribeTo(controllers, eventType);
				break;
			case EventListeningRange.SceneHierarchy:
				controllers = EventController.GetControllersInScene(controllerType, CreateController);
				controllers = new EventController[0];
				break;
			case EventListeningRange.List:
				controllers = EventController.GetControllersInList(controllerType, listeningList, CreateController);
				controllers = SubscribeTo(controllers, eventType);
				break;
			}
			return controllers;
		}

		/// <summary>
		/// Keeps only the controllers that are dispatchers, after adding this program as their
		/// listener.
		/// </summary>
		protected EventController[] SubscribeTo(EventController[] controllers, Type eventType)
		{
			var dispatchers = new List<EventController>();
			for (int i = 0; i < controllers.Length; i++)
			{
				var dispatcher = controllers[i] as IEventDispatcher;
				if (dispatcher != null)
				{
					dispatcher.AddListener(this, eventType);
					dispatchers.Add(dispatcher as EventController);
				}
			}
			return dispatchers.ToArray();
		}
		
		protected void UnsubscribeFrom(UnityEngine.Object[] objects, Type eventType)
		{
			foreach (var obj in objects)
			{
				var dispatcher = obj as IEventDispatcher;
				if (dispatcher != null)
					dispatcher.RemoveListener(this, eventType);
			}
		}

		/// <summary>
		/// Controllers are looked up again without a creation delegate, so unsubscribing never
		/// creates one.
		/// </summary>
		protected void UnRegisterAsListener(Type eventType, Type controllerType)
		{
			switch (listeningRange)
			{
				case EventListeningRange.GameObject:
					EventController.RemoveListenerFrom(this, eventType, 
					                                   EventController.GetControllerInGameObject(controllerType, listeningTarget));
					break;
				case EventListeningRange.GameObjectHierarchy:
					EventController.RemoveListenerFrom(this, eventType, 
					                                   EventController.GetControllersInHierarchyOf(controllerType, listeningTarget));
					break;
				case EventListeningRange.SceneHierarchy:
					EventController.RemoveListenerFrom(this, eventType, 
					                                   EventController.GetControllersInScene(controllerType));
					break;
				case EventListeningRange.List:
					EventController.RemoveListenerFrom(this, eventType, 
					                                   EventController.GetControllersInList(controllerType, listeningList));
					break;
			}
		}

		// Inherited from IEventListener

		public bool IsListening() { return gameObject.activeSelf && rootEnabled && enabledInEditor && container != null; }

		/// <summary>
		/// VariableExt._allowSet is raised only while SetParameters copies event data into
		/// parameters. Execute runs after the flag is lowered.
		/// </summary>
		public virtual void EventReceived(GFEvent e)
		{
			if (AcceptEvent(e))
			{
				VariableExt._allowSet = true;
				SetParameters(e);
				VariableExt._allowSet = false;
				Execute();
			}
		}
		
		protected virtual bool AcceptEvent(GFEvent e) {return enabledInEditor;}

		protected virtual void SetParameters(GFEvent e) {}

		/// <summary>
		/// Counts parameters and section-0 actions only, so a Condition gives false.
		/// </summary>
		public override bool Contains(Block block)
		{
			if (block != null)
			{
				if (block as Parameter != null)
					return GetParameters().Contains(block as Parameter);
				else if (block as Action != null)
					return GetActions(0).Contains(block as Action);
			}
			return false;
		}
		
		private void OnDestroy()
		{
			UnRegisterAsListener();
		}

		protected virtual void UnRegisterAsListener()
		{}

		public override void SetEnabled(bool enabled)
		{
			this.enabled = false;
			enabledInEditor = enabled;
		}
	}
}
