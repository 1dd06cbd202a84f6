using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BelneVel.DseRdw;

namespace DseRdw.Tests
{
	/// <summary>
	/// Starts the main window as the program does and works it as a user would
	/// </summary>
	public static class App
	{
		private static FormMain m_formMain;

		public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DseRdw.Tests")).FullName;

		/// <summary>
		/// A new main window on the shipped hardware, in user mode, as a new start of the program:
		/// the last window closes and the pages, singletons, are made anew
		/// </summary>
		public static FormMain Start()
		{
			if (m_formMain != null)
				m_formMain.Close();
			foreach (Type type in typeof(FormMain).Assembly.GetTypes())
			{
				FieldInfo instance = type.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (instance != null)
					instance.SetValue(null, null);
			}
			// exports and files go to a folder of the test run
			Directory.SetCurrentDirectory(Folder);
			Global.IsExpert = false;
			MyUserControl.m_bSingleStep = true;
			m_formMain = new FormMain();
			m_formMain.Show();
			Application.DoEvents();
			return m_formMain;
		}

		public static FormMain StartExpert()
		{
			FormMain formMain = Start();
			formMain.menuKeyBar.buttonMK[0].ContextMenu.MenuItems[0].PerformClick();
			return formMain;
		}

		/// <summary>
		/// Selects the tree node of that path, e.g. "1. RDW2", "Table", and returns the page shown
		/// </summary>
		public static MyUserControl Open(FormMain formMain, params string[] astrPath)
		{
			TreeNodeCollection nodes = formMain.treeView.Nodes;
			TreeNode node = null;
			foreach (string strText in astrPath)
			{
				node = null;
				foreach (TreeNode child in nodes)
					if (child.Text == strText)
						node = child;
				Assert(node != null, "no node " + strText);
				nodes = node.Nodes;
			}
			formMain.treeView.SelectedNode = node;
			Application.DoEvents();
			return (MyUserControl)formMain.panelView.Controls[0];
		}

		public static string[] Texts(TreeNodeCollection nodes)
		{
			string[] astrText = new string[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
				astrText[i] = nodes[i].Text;
			return astrText;
		}

		/// <summary>
		/// The cells of a list, row by row
		/// </summary>
		public static string[][] Cells(ListView list)
		{
			string[][] aastrRow = new string[list.Items.Count][];
			for (int i = 0; i < list.Items.Count; i++)
			{
				aastrRow[i] = new string[list.Items[i].SubItems.Count];
				for (int j = 0; j < aastrRow[i].Length; j++)
					aastrRow[i][j] = list.Items[i].SubItems[j].Text;
			}
			return aastrRow;
		}

		/// <summary>
		/// A key pressed and released on a control, as the keyboard delivers it
		/// </summary>
		public static void Press(Control control, Keys key)
		{
			Invoke(control, "OnKeyDown", new KeyEventArgs(key));
			Invoke(control, "OnKeyUp", new KeyEventArgs(key));
			Application.DoEvents();
		}

		/// <summary>
		/// Lets the timers run until the condition holds, one second at the most
		/// </summary>
		public static void Wait(Func<bool> condition)
		{
			for (int i = 0; i < 20 && !condition(); i++)
			{
				System.Threading.Thread.Sleep(50);
				Application.DoEvents();
			}
		}

		/// <summary>
		/// The soft key with that text pressed through its F-key
		/// </summary>
		public static void SoftKey(FormMain formMain, string strText)
		{
			for (int i = 0; i < 7; i++)
				if (formMain.softKeyBar.buttonSK[i].Text == strText)
				{
					Press(formMain, Keys.F2 + i);
					return;
				}
			Assert(false, "no soft key " + strText);
		}

		/// <summary>
		/// A field of a page by its name
		/// </summary>
		public static T Field<T>(object page, string strName)
		{
			return (T)page.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(page);
		}

		private static void Invoke(Control control, string strMethod, KeyEventArgs e)
		{
			MethodInfo method = null;
			for (Type type = control.GetType(); method == null; type = type.BaseType)
				method = type.GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			method.Invoke(control, new object[] { e });
		}

		private static void Assert(bool bCondition, string strMessage)
		{
			if (!bCondition)
				throw new InvalidOperationException(strMessage);
		}
	}
}
