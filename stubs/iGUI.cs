// Small working replacement for the iGUI asset: elements keep their state, containers really add
// and list their items, and a click on an element that can take it calls the handler that iGUI's
// editor would wire on the scene's script (<variableName>_ClickUp, _Click, _ValueChange).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace iGUI
{
	public class iGUIElement : MonoBehaviour
	{
		public string variableName = "";
		public bool passive;
		public float opacity = 1f;
		public float scale = 1f;
		public float rotation;
		public int layer;
		public Color color = Color.white;
		public Rect rect = new Rect(0, 0, 100, 40);
		public Vector2 position;
		public GUIContent label = new GUIContent();
		public GUIStyle style = new GUIStyle();
		public float dynamicFontSize;
		public iGUIContainer container;
		// The scene script whose handlers the editor wired to this element.
		public MonoBehaviour clickCallbackTarget;

		public void setEnabled(bool value) { enabled = value; }
		public void setVariableName(string value) { variableName = value; }
		public void setScale(float value) { scale = value; }
		public void setOpacity(float value) { opacity = value; }
		public void setColor(Color value) { color = value; }
		public void setRotation(float value) { rotation = value; }
		public void setDynamicFontSize(float value) { dynamicFontSize = value; }
		public void setPosition(Vector2 value) { position = value; rect.x = value.x; rect.y = value.y; }
		public void setWidth(float value) { rect.width = value; }
		public void setHeight(float value) { rect.height = value; }
		public Rect getAbsoluteRect() { return container == null ? rect : new Rect(container.getAbsoluteRect().x + rect.x, container.getAbsoluteRect().y + rect.y, rect.width, rect.height); }
		// No frames are drawn: a tween ends at once at its target.
		public void fadeTo(float target, float time) { opacity = target; }
		public void scaleTo(float target, float time) { scale = target; }
		public void moveTo(Rect from, Rect to, float delay, float time) { rect = to; position = new Vector2(to.x, to.y); }

		// Shown and reachable: the element and every container above it are enabled.
		public bool isShown { get { return enabled && (container == null || container.isShown); } }

		// A user's click: taken only by a shown element that is not passive, nor under a passive one.
		public bool click()
		{
			for (iGUIElement e = this; e != null; e = e.container) if (e.passive) return false;
			if (!isShown || clickCallbackTarget == null) return false;
			Invoke("_ClickDown");
			Invoke(clickSuffix);
			return true;
		}

		protected virtual string clickSuffix { get { return "_Click"; } }

		protected void Invoke(string suffix)
		{
			MethodInfo m = clickCallbackTarget.GetType().GetMethod(variableName + suffix, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return;
			try { m.Invoke(clickCallbackTarget, new object[] { this }); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}

	public class iGUIContainer : iGUIElement
	{
		public readonly List<iGUIElement> items = new List<iGUIElement>();

		public T addElement<T>() where T : iGUIElement, new()
		{
			var holder = new GameObject(typeof(T).Name);
			T e = holder.AddComponent<T>();
			holder.transform.parent = transform;
			add(e);
			return e;
		}

		public void add(iGUIElement e)
		{
			e.container = this;
			e.clickCallbackTarget ??= clickCallbackTarget;
			items.Add(e);
		}

		// Every element below this one, at any depth.
		public iGUIElement[] allItems
		{
			get { return items.SelectMany(e => new[] { e }.Concat(e is iGUIContainer c ? c.allItems : new iGUIElement[0])).ToArray(); }
		}
	}

	public class iGUIRoot : iGUIContainer
	{
		public bool dynamicFontResizing;
	}

	public class iGUIScrollView : iGUIContainer
	{
		public float verticalScrollPosition;
		public void setVerticalScrollPosition(float value) { verticalScrollPosition = value; }
	}

	public class iGUILabel : iGUIElement { }

	public class iGUIButton : iGUIElement
	{
		protected override string clickSuffix { get { return "_ClickUp"; } }
	}

	public class iGUIImage : iGUIElement
	{
		public Texture image;
		public ScaleMode scaleMode;
	}

	public class iGUIProgressBar : iGUIElement
	{
		public float value;
	}

	public class iGUITextfield : iGUIElement
	{
		public string value = "";
		public bool focused;
		public void focus() { focused = true; }
	}

	public class iGUISwitch : iGUIElement
	{
		public bool value;
	}

	public class iGUIDropDownListOption
	{
		public string text = "";
		public Texture image;
	}

	public class iGUIDropDownList : iGUIElement
	{
		public List<iGUIDropDownListOption> options = new List<iGUIDropDownListOption>();
		public int selectedIndex;

		// A user's choice in the open list: the handler is told of the change.
		public bool select(int index)
		{
			if (!isShown || passive || clickCallbackTarget == null) return false;
			selectedIndex = index;
			Invoke("_ValueChange");
			return true;
		}
	}
}

namespace iGUI.Demo { internal static class Placeholder { } }
