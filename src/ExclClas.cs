/*
 * Drives Excel through late-bound COM calls made by reflection, so no Excel interop types are
 * referenced at compile time. OpenExcel must run first: it attaches to or starts Excel and caches
 * the Workbooks collection, which OpenOnTemplate and OpenNewWorkSheet need to add a workbook.
 * Those two methods store the new workbook in oWorkbook, which the save and close methods act on.
 * They return its first worksheet, which the caller passes to SetValue, GetValue, InsertRow and
 * SetWidth. CloseExcel quits the application and clears the cached references.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace TTR01U25
{
	class ExclClas
	{
		private string sAppProgID="Excel.Application";
		private object oExcel;
		private object oWorkbooks;
		private object oWorkbook;

		public ExclClas()
		{
		}

		public bool OpenExcel()
		{
			try
			{
				// Attaches to an Excel instance that is already running; when none is registered,
				// a COMException is thrown and a new instance is started instead.
				oExcel = Marshal.GetActiveObject(sAppProgID);
			}
			catch (COMException )
			{
				// An exception thrown while creating the instance here leaves the method, because
				// the later bare catch only covers the try block, not this handler.
				Type ExcelType;
				ExcelType = Type.GetTypeFromProgID(sAppProgID);
				oExcel = Activator.CreateInstance(ExcelType);
			}
			catch
			{
				return false;
			}


			if (oExcel != null)
			{
				oExcel.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, oExcel, new object[]{true});
				oWorkbooks = oExcel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, oExcel, null);

				if (oWorkbooks!=null)
				{
					return true;
				}
				return false;
			}
			else
				return false;
        
		}
		public void CloseExcel()
		{
			if (oExcel!=null)
			{
				oExcel.GetType().InvokeMember("Quit",BindingFlags.InvokeMethod, null, oExcel, new object[] {});
			}
			if (oExcel!=null)
			{
				Marshal.ReleaseComObject(oExcel);
			}
			// Passing true forces a full garbage collection before the memory figure is returned;
			// the figure itself is discarded.
			GC.GetTotalMemory(true);
			oExcel=null;
			oWorkbooks=null;
		}
		
		public object OpenOnTemplate(string sFileName)
		{
			object oWorksheets;
			object oWorksheet;
			// Without a prior successful OpenExcel, or when the file is missing, null is returned
			// and oWorkbook keeps its previous value.
			if ((oWorkbooks!=null)&&(File.Exists(sFileName)))
			{
				// Workbooks.Add with a file name creates a new workbook based on that file.
				oWorkbook = oWorkbooks.GetType().InvokeMember("Add",BindingFlags.InvokeMethod, null, oWorkbooks, new object[] {sFileName});
				oWorksheets = oWorkbook.GetType().InvokeMember("Worksheets",
					BindingFlags.GetProperty, null, oWorkbook, null);
				// Excel collections are indexed from 1, so this returns the first sheet.
				oWorksheet = oWorksheets.GetType().InvokeMember("Item",
					BindingFlags.GetProperty, null, oWorksheets, new object[] {1});
				return oWorksheet;
			}
			else
			{
				return null;
			}
		
		}

		public object OpenNewWorkSheet()
		{
			object oWorksheets;
			object oWorksheet;
			if (oWorkbooks!=null)
			{
				oWorkbook = oWorkbooks.GetType().InvokeMember("Add",BindingFlags.InvokeMethod, null, oWorkbooks, null);
				oWorksheets = oWorkbook.GetType().InvokeMember("Worksheets",
					BindingFlags.GetProperty, null, oWorkbook, null);
				oWorksheet = oWorksheets.GetType().InvokeMember("Item",
					BindingFlags.GetProperty, null, oWorksheets, new object[] {1});
				return oWorksheet;
			}
			else
			{
				return null;
			}
		}

		public void SaveAndCloseWorkBook(string sFileName)
		{
			if (oWorkbook!=null)
			{
				// Close(true, name) saves changes to the given file name as the workbook closes.
				oWorkbook.GetType().InvokeMember("Close",BindingFlags.InvokeMethod, null, oWorkbook, new object [] {true,sFileName});
			}
		}

		public void CloseWorkBook()
		{
			if (oWorkbook!=null)
			{
				// SaveChanges is true but no file name is passed, so the save uses the workbook's
				// current name.
				oWorkbook.GetType().InvokeMember("Close",BindingFlags.InvokeMethod, null, oWorkbook, new object [] { true });
			}
		}

		public void SaveAsWorkBook(string sFileName)
		{
			if (oWorkbook!=null)
			{
				oWorkbook.GetType().InvokeMember("SaveAs",BindingFlags.InvokeMethod,null,oWorkbook,new object [] { sFileName});
			}
		}
		public void SetValue(object oWorksheet, string sRange, object oValue)
		{
			object Range;
			// sRange is an Excel address such as "A1" or "B2:D4".
			Range = oWorksheet.GetType().InvokeMember("Range",
				BindingFlags.GetProperty, null, oWorksheet, new object [] {sRange});
			Range.GetType().InvokeMember("Value",BindingFlags.SetProperty,null,Range,new object [] {oValue});
		}

		public object GetValue(object oWorksheet, string sRange)
		{
			object Range;
			Range = oWorksheet.GetType().InvokeMember("Range",
				BindingFlags.GetProperty, null, oWorksheet, new object [] {sRange});
			return Range.GetType().InvokeMember("Value",BindingFlags.GetProperty,null,Range,null);

		}
    
		public void InsertRow(object oWorksheet, string sRange)
		{
			object Range;
			object [] Args = new object[2];

			Range = oWorksheet.GetType().InvokeMember("Range",
				BindingFlags.GetProperty, null,oWorksheet, new object [] {sRange});
			Args[0]=-4121;
			Range.GetType().InvokeMember("Insert",BindingFlags.InvokeMethod,null,Range,Args);
		}
		
		public void SetWidth(object oWorksheet, string sColumn, object oValue)
		{
			object Range;
			// sColumn is an Excel column reference such as "A" or "A:C".
			Range = oWorksheet.GetType().InvokeMember("Columns",
				BindingFlags.GetProperty, null, oWorksheet, new object [] {sColumn});
			Range.GetType().InvokeMember("ColumnWidth",
				BindingFlags.SetProperty,null,Range,new object [] {oValue});
		}
	}
}
