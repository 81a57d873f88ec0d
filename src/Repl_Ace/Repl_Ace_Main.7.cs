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
            protected override void Dispose(bool disposing)
            {
                  // Only an explicit Dispose call stops the ROM; finalizer-driven disposal skips
                  // StopROM and goes straight to the base release.
                  if(disposing)
                  try
                  {
                        StopROM();                        
                  }
                  finally
                  {
                        // Sits in finally so the form's resources are released even if StopROM
                        // throws.
                        base.Dispose( disposing );
                  } 
                  else base.Dispose( disposing );
            }
            #endregion
      }
}

public delegate void ForceDefaultWindowPropertiesDelegate();
