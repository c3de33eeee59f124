/*
 * Refreshes the AppPrmName copy stored in each gam.UserAppPrm row from the matching
 * gam.AppPermission row. An outer cursor walks every UserAppPrm key in key order. For each key the
 * row is read again with FOR UPDATE, the name is looked up in AppPermission by RepId, AppId and
 * AppPrmGUID, and an UPDATE writes it back. The helper class supplies the four statements and
 * copies result columns into the one-element arrays that initialize registers with the data store
 * provider, so initialize must run before executePrivate. Cleanup commits the work and releases
 * the connections.
 */
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using GeneXus.Application;
using System.Threading;
namespace Jalnora.Security.API {
   public class userappprmloadredundancy : GXProcedure
   {
      /// <summary>
      /// Standalone use: builds its own context and marks itself as main, so cleanup also closes
      /// the connections.
      /// </summary>
      public userappprmloadredundancy( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Modern");
      }

      /// <summary>
      /// Embedded use: shares the caller's context and leaves its connections open in cleanup.
      /// </summary>
      public userappprmloadredundancy( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Commits the pending updates first, then closes connections only when this instance created
      /// its own context.
      /// </summary>
      public override void cleanup( )
      {
         context.CommitDataStores( "userappprmloadredundancy",pr_default);
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous run; initialize must come first because it creates pr_default and the buffers
      /// executePrivate reads.
      /// </summary>
      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs on a thread pool thread using a fresh instance that takes this context's submit
      /// settings, so the caller returns before the work ends.
      /// </summary>
      public void executeSubmit( )
      {
         userappprmloadredundancy objuserappprmloadredundancy;
         objuserappprmloadredundancy = new userappprmloadredundancy();
         objuserappprmloadredundancy.context.SetSubmitInitialConfig(context);
         objuserappprmloadredundancy.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objuserappprmloadredundancy);
      }

      /// <summary>
      /// Any failure on the worker thread is written to the event log and then rethrown.
      /// </summary>
      void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((userappprmloadredundancy)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "GeneXus X Evolution 2 U5 HF", e);
            throw;
         }
      }

      void executePrivate( )
      {
         /* Using cursor USERAPPPRM3 */
         pr_default.execute(1);
         // Status 101 on cursor 1 ends the scan, so an empty table skips the loop; readNext at the
         // bottom advances it.
         while ( (pr_default.getStatus(1) != 101) )
         {
            // Copies the current key out of the one-element buffers that getResults fills for
            // cursor 1.
            A1RepId = USERAPPPRM3_A1RepId[0];
            A286UserGUID = USERAPPPRM3_A286UserGUID[0];
            A131AppId = USERAPPPRM3_A131AppId[0];
            A596AppPrmGUID = USERAPPPRM3_A596AppPrmGUID[0];
            A1005UserAppPrmToken = USERAPPPRM3_A1005UserAppPrmToken[0];
            /* Using cursor USERAPPPRM2 */
            pr_default.execute(0, new Object[] {A1RepId, A286UserGUID, A131AppId, A596AppPrmGUID, A1005UserAppPrmToken});
            // Cursor 0 reads the row again by its full five-part key with a lock on AppPrmName; if
            // it is no longer there (status 101) the row is skipped.
            if ( (pr_default.getStatus(0) != 101) )
            {
               A599AppPrmName = USERAPPPRM2_A599AppPrmName[0];
               A596AppPrmGUID = USERAPPPRM2_A596AppPrmGUID[0];
               A131AppId = USERAPPPRM2_A131AppId[0];
               A286UserGUID = USERAPPPRM2_A286UserGUID[0];
               A1RepId = USERAPPPRM2_A1RepId[0];
               A1005UserAppPrmToken = USERAPPPRM2_A1005UserAppPrmToken[0];
               O599AppPrmName = A599AppPrmName;
               O599AppPrmName = A599AppPrmName;
               /* Using cursor USERAPPPRM4 */
               pr_default.execute(2, new Object[] {A1RepId, A131AppId, A596AppPrmGUID});
               // Takes the permission name that cursor 2 read from gam.AppPermission using the
               // row's RepId, AppId and AppPrmGUID.
               A599AppPrmName = USERAPPPRM4_A599AppPrmName[0];
               O599AppPrmName = A599AppPrmName;
               A599AppPrmName = O599AppPrmName;
               /* Using cursor USERAPPPRM5 */
               pr_default.execute(3, new Object[] {A599AppPrmName, A1RepId, A286UserGUID, A131AppId, A596AppPrmGUID, A1005UserAppPrmToken});
               // Cursor 3 runs the UPDATE that writes that name into the locked row, and is closed
               // again for each row.
               pr_default.close(3);
               // Marks the UserAppPrm table as changed in the Default store's smart cache so
               // cached results over it are not reused.
               dsDefault.SmartCacheProvider.SetUpdated("UserAppPrm") ;
            }
            // Cursor 0 is closed on every pass, whether or not the row was found, before the outer
            // cursor moves to the next key.
            pr_default.close(0);
            pr_default.readNext(1);
         }
         // Closes the cursors after the loop, including when no rows were read, then commits and
         // exits through cleanup.
         pr_default.close(1);
         pr_default.close(0);
         pr_default.close(0);
         pr_default.close(2);
         cleanup();
      }

      public override void initialize( )
      {
         scmdbuf = "";
         // Each buffer holds a single value because cursors are read one row at a time.
         USERAPPPRM3_A1RepId = new int[1] ;
         USERAPPPRM3_A286UserGUID = new string[] {""} ;
         USERAPPPRM3_A131AppId = new long[1] ;
         USERAPPPRM3_A596AppPrmGUID = new string[] {""} ;
         USERAPPPRM3_A1005UserAppPrmToken = new string[] {""} ;
         A286UserGUID = "";
         A596AppPrmGUID = "";
         A1005UserAppPrmToken = "";
         USERAPPPRM2_A599AppPrmName = new string[] {""} ;
         USERAPPPRM2_A596AppPrmGUID = new string[] {""} ;
         USERAPPPRM2_A131AppId = new long[1] ;
         USERAPPPRM2_A286UserGUID = new string[] {""} ;
         USERAPPPRM2_A1RepId = new int[1] ;
         USERAPPPRM2_A1005UserAppPrmToken = new string[] {""} ;
         A599AppPrmName = "";
         O599AppPrmName = "";
         USERAPPPRM4_A599AppPrmName = new string[] {""} ;
         // The buffer groups are listed in cursor order 0 to 3, matching def in the helper;
         // getResults writes into these same arrays, which is how values reach executePrivate.
         // Cursor 3 is an update and has no buffers.
         pr_default = new DataStoreProvider(context, new userappprmloadredundancy__default(),
            new Object[][] {
                new Object[] {
               USERAPPPRM2_A599AppPrmName, USERAPPPRM2_A596AppPrmGUID, USERAPPPRM2_A131AppId, USERAPPPRM2_A286UserGUID, USERAPPPRM2_A1RepId, USERAPPPRM2_A1005UserAppPrmToken
               }
               , new Object[] {
               USERAPPPRM3_A1RepId, USERAPPPRM3_A286UserGUID, USERAPPPRM3_A131AppId, USERAPPPRM3_A596AppPrmGUID, USERAPPPRM3_A1005UserAppPrmToken
               }
               , new Object[] {
               USERAPPPRM4_A599AppPrmName
               }
               , new Object[] {
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private int A1RepId ;
      private long A131AppId ;
      private string scmdbuf ;
      private string A286UserGUID ;
      private string A596AppPrmGUID ;
      private string A1005UserAppPrmToken ;
      private string A599AppPrmName ;
      private string O599AppPrmName ;
      private IGxDataStore dsGAM ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private int[] USERAPPPRM3_A1RepId ;
      private string[] USERAPPPRM3_A286UserGUID ;
      private long[] USERAPPPRM3_A131AppId ;
      private string[] USERAPPPRM3_A596AppPrmGUID ;
      private string[] USERAPPPRM3_A1005UserAppPrmToken ;
      private string[] USERAPPPRM2_A599AppPrmName ;
      private string[] USERAPPPRM2_A596AppPrmGUID ;
      private long[] USERAPPPRM2_A131AppId ;
      private string[] USERAPPPRM2_A286UserGUID ;
      private int[] USERAPPPRM2_A1RepId ;
      private string[] USERAPPPRM2_A1005UserAppPrmToken ;
      private string[] USERAPPPRM4_A599AppPrmName ;
   }

   /// <summary>
   /// Describes the four cursors for the procedure and maps their result columns into its buffers.
   /// </summary>
   public class userappprmloadredundancy__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         // Array order sets the cursor numbers used in executePrivate: 0 locked reread, 1 full
         // scan, 2 name lookup, 3 update.
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new UpdateCursor(def[3])
       };
    }

    /// <summary>
    /// Static, so it is shared by all instances and built only once, on the first getCursors call.
    /// </summary>
    private static CursorDef[] def;
    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmUSERAPPPRM2;
          // Parameter order and sizes must match the ? placeholders of the statement; the string
          // sizes 40 and 254 match the lengths read back in getResults.
          prmUSERAPPPRM2 = new Object[] {
          new ParDef("RepId",GXType.Int32,9,0) ,
          new ParDef("UserGUID",GXType.VarChar,40,0) ,
          new ParDef("AppId",GXType.Int64,12,0) ,
          new ParDef("AppPrmGUID",GXType.VarChar,40,0) ,
          new ParDef("UserAppPrmToken",GXType.VarChar,254,0)
          };
          Object[] prmUSERAPPPRM3;
          // The full scan takes no parameters.
          prmUSERAPPPRM3 = new Object[] {
          };
          Object[] prmUSERAPPPRM4;
          prmUSERAPPPRM4 = new Object[] {
          new ParDef("RepId",GXType.Int32,9,0) ,
          new ParDef("AppId",GXType.Int64,12,0) ,
          new ParDef("AppPrmGUID",GXType.VarChar,40,0)
          };
          Object[] prmUSERAPPPRM5;
          prmUSERAPPPRM5 = new Object[] {
          new ParDef("AppPrmName",GXType.VarChar,254,0) ,
          new ParDef("RepId",GXType.Int32,9,0) ,
          new ParDef("UserGUID",GXType.VarChar,40,0) ,
          new ParDef("AppId",GXType.Int64,12,0) ,
          new ParDef("AppPrmGUID",GXType.VarChar,40,0) ,
          new ParDef("UserAppPrmToken",GXType.VarChar,254,0)
          };
          def = new CursorDef[] {
              new CursorDef("USERAPPPRM2", "SELECT AppPrmName, AppPrmGUID, AppId, UserGUID, RepId, UserAppPrmToken FROM gam.UserAppPrm WHERE RepId = ? AND UserGUID = ? AND AppId = ? AND AppPrmGUID = ? AND UserAppPrmToken = ?  FOR UPDATE OF AppPrmName",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, true, this,prmUSERAPPPRM2,1, GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("USERAPPPRM3", "SELECT RepId, UserGUID, AppId, AppPrmGUID, UserAppPrmToken FROM gam.UserAppPrm ORDER BY RepId, UserGUID, AppId, AppPrmGUID, UserAppPrmToken ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, true, this,prmUSERAPPPRM3,1, GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("USERAPPPRM4", "SELECT AppPrmName FROM gam.AppPermission WHERE RepId = ? AND AppId = ? AND AppPrmGUID = ? ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, true, this,prmUSERAPPPRM4,1, GxCacheFrequency.OFF ,true,false )
             ,new CursorDef("USERAPPPRM5", "UPDATE gam.UserAppPrm SET AppPrmName=?  WHERE RepId = ? AND UserGUID = ? AND AppId = ? AND AppPrmGUID = ? AND UserAppPrmToken = ?",GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmUSERAPPPRM5)
          };
       }
    }

    /// <summary>
    /// Copies the current row's columns by 1-based position into element 0 of each buffer, in
    /// SELECT column order; cursor 3 returns no rows, so it has no case.
    /// </summary>
    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             case 0 :
                ((string[]) buf[0])[0] = rslt.getString(1, 254);
                ((string[]) buf[1])[0] = rslt.getString(2, 40);
                ((long[]) buf[2])[0] = rslt.getLong(3);
                ((string[]) buf[3])[0] = rslt.getString(4, 40);
                ((int[]) buf[4])[0] = rslt.getInt(5);
                ((string[]) buf[5])[0] = rslt.getString(6, 254);
                return;
             case 1 :
                ((int[]) buf[0])[0] = rslt.getInt(1);
                ((string[]) buf[1])[0] = rslt.getString(2, 40);
                ((long[]) buf[2])[0] = rslt.getLong(3);
                ((string[]) buf[3])[0] = rslt.getString(4, 40);
                ((string[]) buf[4])[0] = rslt.getString(5, 254);
                return;
             case 2 :
                ((string[]) buf[0])[0] = rslt.getString(1, 254);
                return;
       }
    }

    public void setParameters( int cursor ,
                               IFieldSetter stmt ,
                               Object[] parms )
    {
       // Binding is left to the base class, which works from the ParDef lists above.
       base.setParameters(cursor, stmt, parms);
    }

 }

}
