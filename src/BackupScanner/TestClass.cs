/*
 * Raises the progress event with values 0 to 99 through Utils, which queues each handler call on a
 * background thread, so "all done!" may be written before the handlers run.
 */
using System;
using System.Diagnostics;

namespace BackupScanner
{
	public class TestClass
	{
		public event EventHandler<MyProgressArgs> PutObjectProgressEvent;

		public void MyCounter()
		{

			for (int i = 0; i < 100; i++)
			{
				if (PutObjectProgressEvent != null)
					Utils.RaiseStaticEvent(PutObjectProgressEvent, new MyProgressArgs { val = i },this);
			}
			Trace.WriteLine("all done!");


		}
	}
	public class MyProgressArgs : EventArgs
	{
		public int val;
	}
       
        
}
