namespace Repl_Ace
{
      /// <summary>
      /// Application form
      /// </summary>
      public partial class Repl_Ace_Main : System.Windows.Forms.Form
      {
            #region Constructor, Destructor
            /// <summary>
            /// Release the resources we use
            /// </summary>
            protected override unsafe void Dispose(bool disposing)
            {
                  // Only an explicit Dispose call releases the designer components; finalizer-driven
                  // disposal skips DisposeComponents and goes straight to the base release.
                  if(disposing)
                  try
                  {
                        DisposeComponents();
                        // 文字セット判定を解放
                        System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)mIML2);
                        mIML2 = null;
                  }
                  finally
                  {
                        // Sits in finally so the form's resources are released even if
                        // DisposeComponents throws.
                        base.Dispose( disposing );
                  } 
                  else base.Dispose( disposing );
            }
            #endregion
      }
}
