/*
 * Subscribes a handler that sleeps one second to TestClass's progress event, then runs its
 * 100-step counter.
 */
using System;


namespace BackupScanner{
	public class TestCaller
	{
		public void TestAsyncCaller()
		{
			TestClass c = new TestClass();
			c.PutObjectProgressEvent += new EventHandler<MyProgressArgs>(Increment);
			c.MyCounter();
		}
		private void Increment(object obj, MyProgressArgs e)
		{
			System.Threading.Thread.Sleep(1000);
		}
	}
}
