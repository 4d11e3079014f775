/*
 * A serializable record of a window's size, position and state, with public read-write properties
 * so XmlSerializer can write and restore each value.
 */
using System;
using System.Windows;
using System.Xml.Serialization;

namespace EnOceanTools.Settings
{
	[Serializable]
	public class WindowConfig
	{
		private int _height;
		private int _width;
		private int _left;
		private int _top;
		private WindowState _windowState;

		public int Height
		{
			get;
			set;
		}

		public int Width
		{
			get;
			set;
		}

		public int Left
		{
			get;
			set;
		}

		public int Top
		{
			get;
			set;
		}

		public WindowState WindowState
		{
			get;
			set;
		}
	}
}
