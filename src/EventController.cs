/*
 * Base component for event sources, plus static helpers that find or create such components over a
 * range of GameObjects and attach or detach listeners. The range can be one GameObject, its
 * hierarchy, the active scene, or the entries of a List component. Every range lookup goes through
 * GetControllerInGameObject, which can call a creation delegate when an object lacks the
 * controller. Subclasses override AddListener and RemoveListener, which do nothing here, to keep
 * their listeners.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace GameFlow
{
	[HideInSelector]
	public abstract class EventController : BaseBehaviour, IEventDispatcher, IHidden
	{
		public delegate EventController CreateControllerDelegate(GameObject gameObject);

		private static List<GameObject> _gameObjects;

		protected EventController() {}

		// IHidden
		
		private void OnValidate()
		{
			HideInInspector();
		}

		/// <summary>
		/// Null objects and objects for which IsHiddenInHierarchy is true give null. Otherwise an
		/// existing component of controllerType is returned, or one made by CreateController when
		/// given.
		/// </summary>
		public static EventController GetControllerInGameObject(Type controllerType, GameObject gameObject, CreateControllerDelegate CreateController = null)
		{
			EventController controller = null;
			if (gameObject != null && !gameObject.IsHiddenInHierarchy())
			{
				controller = gameObject.GetComponent(controllerType) as EventController;
				if (controller == null && CreateController != null)
					controller = CreateController(gameObject);
			}
			return controller;
		}

		/// <summary>
		/// The object itself is included, since GetComponentsInChildren also returns the root's own
		/// Transform.
		/// </summary>
		public static EventController[] GetControllersInHierarchyOf(Type controllerType, GameObject gameObject, CreateControllerDelegate CreateEventController = null)
		{
			var controllers = new List<EventController>();
			if (gameObject != null)
			{
				// Inactive children are included as well.
				var components = gameObject.GetComponentsInChildren<Transform>(true);
				foreach (var component in components)
				{	
					var controller = GetControllerInGameObject(controllerType, component.gameObject, CreateEventController);
					
					if (controller != null)
						controllers.Add(controller);
				}
			}
			return controllers.ToArray();
		}

		/// <summary>
		/// Built from the active scene's roots on the first call, then reused from the static
		/// field. Objects added to the scene afterwards are not in the list.
		/// </summary>
		public static List<GameObject> GetGameObjectsInScene() 
		{
			if (_gameObjects == null)
			{
				_gameObjects = new List<GameObject>();
				var gameObjects = SceneManager.GetActiveScene().GetRootGameObjects();
				for (int i = 0, n = gameObjects.Length; i < n; i++)
					AddGameObjectHierarchyToList(gameObjects[i], _gameObjects);
			}
			return _gameObjects;
		}

		
		/// <summary>
		/// Adds the object, then walks its children depth first. A child with no children of its
		/// own is added directly, which matches recursing into it.
		/// </summary>
		private static void AddGameObjectHierarchyToList(GameObject gameObject, List<GameObject> list)
		{
			list.Add(gameObject);
			
			var transform = gameObject.transform;
			for (int i = 0; i < transform.childCount; i++)
			{
				var child = transform.GetChild(i).gameObject;
				if (child.transform.childCount > 0)
					AddGameObjectHierarchyToList(child, list);
				else
					list.Add(child);
			}
		}
		
		public static EventController[] GetControllersInScene(Type controllerType, CreateControllerDelegate CreateEventController = null)
		{
			var controllers = new List<EventController>();
			var gameObjects = GetGameObjectsInScene();
			foreach (var gameObject in gameObjects)
			{
				var controller = GetControllerInGameObject(controllerType, gameObject, CreateEventController);
				
				if (controller != null)
					controllers.Add(controller);
			}
			return controllers.ToArray();
		}
		
		/// <summary>
		/// Entries that are not GameObjects become null and add no controller.
		/// </summary>
		public static EventController[] GetControllersInList(Type controllerType, List list, CreateControllerDelegate CreateEventController = null)
		{
			var controllers = new List<EventController>();
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					var gameObject = list.GetObjectAt(i) as GameObject;
					var controller = GetControllerInGameObject(controllerType, gameObject, CreateEventController);

					if (controller != null)
						controllers.Add(controller);
				}
			}
			return controllers.ToArray();
		}
		
		/// <summary>
		/// With hideController true, the new component gets HideInInspector.
		/// </summary>
		public static EventController AddController(GameObject gameObject, Type controllerType, bool hideController = true)
		{
			var controller = gameObject.AddComponent(controllerType) as EventController;
			if (controller != null && hideController)
				controller.hideFlags = HideFlags.HideInInspector;
			return controller;
		}
		
		public static bool AddListenerTo(IEventListener listener, Type eventType, EventController controller)
		{
			if (controller != null)
			{
				controller.AddListener(listener, eventType);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Returns true if at least one non-null controller received the listener. The array itself
		/// must not be null.
		/// </summary>
		public static bool AddListenerTo(IEventListener listener, Type eventType, EventController[] controllers)
		{
			bool added = false;
			for (int i = 0; i < controllers.Length; i++)
			{
				var controller = controllers[i];
				if (controller != null)
				{
					controller.AddListener(listener, eventType);
					added = true;
				}
			}
			return added;
		}
		
		public static void RemoveListenerFrom(IEventListener listener, Type eventType, EventController controller)
		{
			if (controller != null)
				controller.RemoveListener(listener, eventType);
		}
		
		public static void RemoveListenerFrom(IEventListener listener, Type eventType, EventController[] controllers)
		{
			for (int i = 0; i < controllers.Length; i++)
			{
				var controller = controllers[i];
				if (controller != null)
					controller.RemoveListener(listener, eventType);
			}
		}

		public virtual void AddListener(IEventListener listener, Type eventType)
		{}

		public virtual void RemoveListener(IEventListener listener, Type eventType)
		{}
	}
}
