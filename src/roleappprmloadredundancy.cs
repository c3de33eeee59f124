/*
 * Copies each role permission's name from gam.AppPermission into the AppPrmName column that
 * gam.RoleAppPrm keeps alongside it. executePrivate reads every RoleAppPrm key with cursor 1, then
 * re-reads and locks that row with cursor 0. It looks up the name by repository, application and
 * permission GUID with cursor 2 and writes it back with update cursor 3. Cursor numbers index the
 * definitions built by roleappprmloadredundancy__default, and each cursor fills the one-element
 * arrays wired to it in initialize, so initialize must run before executePrivate. cleanup commits
 * everything at the end.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace Jalnora.Security.API
{
	public class roleappprmloadredundancy : GeneXus.Procedure.GXProcedure
	{
		/// <summary>
		/// Standalone entry: builds its own context and loads its data stores, and sets IsMain so
		/// that cleanup also closes the connections.
		/// </summary>
		public roleappprmloadredundancy()
		{
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores( context);
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Modern");
		}

		/// <summary>
		/// Runs inside a caller's context, so IsMain is false and cleanup leaves the caller's
		/// connections open.
		/// </summary>
		public roleappprmloadredundancy( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsGAM = context.GetDataStore("GAM");
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		/// <summary>
		/// Runs synchronously on this instance, after initialize has allocated the buffers and the
		/// provider.
		/// </summary>
		public  void execute( )
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Runs the work on a new instance with its own context, which takes its submit settings
		/// from this context, on a thread pool thread, and returns without waiting for it.
		/// </summary>
		public  void executeSubmit( )
		{
			roleappprmloadredundancy objroleappprmloadredundancy;
			objroleappprmloadredundancy = new roleappprmloadredundancy();
			objroleappprmloadredundancy.context.SetSubmitInitialConfig(context);
			objroleappprmloadredundancy.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objroleappprmloadredundancy);
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((roleappprmloadredundancy)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Logs the failure, then rethrows it on the pool thread instead of swallowing it.
				GeneXus.Utils.GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* Using cursor ROLEAPPPRM3 */
			pr_default.execute(1);
			// A status of 101 means the cursor has no more rows, so the loop ends once every
			// RoleAppPrm row has been visited.
			while ( (pr_default.getStatus(1) != 101) )
			{
				// The key is copied into fields because those fields are the parameters that
				// cursor 0 is opened with.
				A1RepId = ROLEAPPPRM3_A1RepId[0];
				A2RoleId = ROLEAPPPRM3_A2RoleId[0];
				A131AppId = ROLEAPPPRM3_A131AppId[0];
				A596AppPrmGUID = ROLEAPPPRM3_A596AppPrmGUID[0];
				A889RoleAppPrmToken = ROLEAPPPRM3_A889RoleAppPrmToken[0];
				/* Using cursor ROLEAPPPRM2 */
				pr_default.execute(0, new Object[] {A1RepId, A2RoleId, A131AppId, A596AppPrmGUID, A889RoleAppPrmToken});
				// If the row is gone by the time it is re-read, its update is skipped and the loop
				// moves to the next key.
				if ( (pr_default.getStatus(0) != 101) )
				{
					A599AppPrmName = ROLEAPPPRM2_A599AppPrmName[0];
					A596AppPrmGUID = ROLEAPPPRM2_A596AppPrmGUID[0];
					A131AppId = ROLEAPPPRM2_A131AppId[0];
					A2RoleId = ROLEAPPPRM2_A2RoleId[0];
					A1RepId = ROLEAPPPRM2_A1RepId[0];
					A889RoleAppPrmToken = ROLEAPPPRM2_A889RoleAppPrmToken[0];
					O599AppPrmName = A599AppPrmName;
					O599AppPrmName = A599AppPrmName;
					/* Using cursor ROLEAPPPRM4 */
					pr_default.execute(2, new Object[] {A1RepId, A131AppId, A596AppPrmGUID});
					// The name depends only on repository, application and GUID, so every role
					// holding the same permission receives the same value.
					A599AppPrmName = ROLEAPPPRM4_A599AppPrmName[0];
					O599AppPrmName = A599AppPrmName;
					A599AppPrmName = O599AppPrmName;
					/* Using cursor ROLEAPPPRM5 */
					pr_default.execute(3, new Object[] {A599AppPrmName, A1RepId, A2RoleId, A131AppId, A596AppPrmGUID, A889RoleAppPrmToken});
					// The update cursor runs once per row and is closed right away.
					pr_default.close(3);
					// Rows of RoleAppPrm may have changed, so its smart cache entry is marked
					// stale.
					dsDefault.SmartCacheProvider.SetUpdated("RoleAppPrm") ;
				}
				// Closed on each pass so it can be reopened with the next key's parameters.
				pr_default.close(0);
				pr_default.readNext(1);
			}
			// Cursors are closed before cleanup commits.
			pr_default.close(1);
			pr_default.close(0);
			pr_default.close(0);
			pr_default.close(2);
			cleanup();
		}

		public override void cleanup( )
		{
			// A single commit at the end makes every update of the run permanent together, and the
			// row locks taken by cursor 0 are held until then.
			context.CommitDataStores("roleappprmloadredundancy", pr_default);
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

		/// <summary>
		/// The arrays in the Object[][] are grouped by cursor index, and their order within each
		/// group matches the buf positions used in getResults.
		/// </summary>
		public override void initialize( )
		{
			scmdbuf = "";
			ROLEAPPPRM3_A1RepId = new int[1] ;
			ROLEAPPPRM3_A2RoleId = new long[1] ;
			ROLEAPPPRM3_A131AppId = new long[1] ;
			ROLEAPPPRM3_A596AppPrmGUID = new string [] {""} ;
			ROLEAPPPRM3_A889RoleAppPrmToken = new string [] {""} ;
			A596AppPrmGUID = "";
			A889RoleAppPrmToken = "";
			ROLEAPPPRM2_A599AppPrmName = new string [] {""} ;
			ROLEAPPPRM2_A596AppPrmGUID = new string [] {""} ;
			ROLEAPPPRM2_A131AppId = new long[1] ;
			ROLEAPPPRM2_A2RoleId = new long[1] ;
			ROLEAPPPRM2_A1RepId = new int[1] ;
			ROLEAPPPRM2_A889RoleAppPrmToken = new string [] {""} ;
			A599AppPrmName = "";
			O599AppPrmName = "";
			ROLEAPPPRM4_A599AppPrmName = new string [] {""} ;
			pr_default = new DataStoreProvider(context, new roleappprmloadredundancy__default(),
				new Object[][] {
					new Object[] {
					ROLEAPPPRM2_A599AppPrmName, ROLEAPPPRM2_A596AppPrmGUID, ROLEAPPPRM2_A131AppId, ROLEAPPPRM2_A2RoleId, ROLEAPPPRM2_A1RepId, ROLEAPPPRM2_A889RoleAppPrmToken
					}
					, new Object[] {
					ROLEAPPPRM3_A1RepId, ROLEAPPPRM3_A2RoleId, ROLEAPPPRM3_A131AppId, ROLEAPPPRM3_A596AppPrmGUID, ROLEAPPPRM3_A889RoleAppPrmToken
					}
					, new Object[] {
					ROLEAPPPRM4_A599AppPrmName
					}
					, new Object[] {
					}
				}
			);
			// Clears any error code left on the shared context before the run starts.
			context.Gx_err = 0;
		}

		private int A1RepId ;
		private long A2RoleId ;
		private long A131AppId ;
		private string scmdbuf ;
		private string A596AppPrmGUID ;
		private string A889RoleAppPrmToken ;
		private string A599AppPrmName ;
		private string O599AppPrmName ;
		private IGxDataStore dsGAM ;
		private IGxDataStore dsDefault ;
		private GeneXus.Data.NTier.IDataStoreProvider pr_default ;
		private int[] ROLEAPPPRM3_A1RepId ;
		private long[] ROLEAPPPRM3_A2RoleId ;
		private long[] ROLEAPPPRM3_A131AppId ;
		private string[] ROLEAPPPRM3_A596AppPrmGUID ;
		private string[] ROLEAPPPRM3_A889RoleAppPrmToken ;
		private string[] ROLEAPPPRM2_A599AppPrmName ;
		private string[] ROLEAPPPRM2_A596AppPrmGUID ;
		private long[] ROLEAPPPRM2_A131AppId ;
		private long[] ROLEAPPPRM2_A2RoleId ;
		private int[] ROLEAPPPRM2_A1RepId ;
		private string[] ROLEAPPPRM2_A889RoleAppPrmToken ;
		private string[] ROLEAPPPRM4_A599AppPrmName ;
	}

	/// <summary>
	/// Defines the SQL for the four cursors and maps their result columns into the procedure's
	/// buffers.
	/// </summary>
	public class roleappprmloadredundancy__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Writes column n of the current row into buffer n-1 for the given cursor. The string
		/// lengths, 254 and 40, match the sizes declared in the ParDef entries. Cursor 3 is an
		/// update and returns no rows, so it has no case here.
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
					((long[]) buf[3])[0] = rslt.getLong(4);
					((int[]) buf[4])[0] = rslt.getInt(5);
					((string[]) buf[5])[0] = rslt.getString(6, 254);
					break;
				case 1 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((long[]) buf[1])[0] = rslt.getLong(2);
					((long[]) buf[2])[0] = rslt.getLong(3);
					((string[]) buf[3])[0] = rslt.getString(4, 40);
					((string[]) buf[4])[0] = rslt.getString(5, 254);
					break;
				case 2 :
					((string[]) buf[0])[0] = rslt.getString(1, 254);
					break;
			}
		}

		void IDataStoreHelper.setParameters( int cursor ,
                                      IFieldSetter stmt ,
                                      Object[] parms )
		{
			base.setParameters(cursor, stmt, parms);
		}

		public roleappprmloadredundancy__default() : base()
		{
		}
		/// <summary>
		/// Array position is the cursor number passed to execute: 0 to 2 read rows and 3 updates.
		/// </summary>
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
				,new ForEachCursor(def[1])
				,new ForEachCursor(def[2])
				,new UpdateCursor(def[3])
			};
		}

		/// <summary>
		/// Static, so the definitions are built on the first getCursors call and then shared by
		/// every instance.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
			 Object[] prmROLEAPPPRM2;
			 prmROLEAPPPRM2 = new Object[] {
			 new ParDef("RepId",GXType.Int32,9,0) ,
			 new ParDef("RoleId",GXType.Int64,12,0) ,
			 new ParDef("AppId",GXType.Int64,12,0) ,
			 new ParDef("AppPrmGUID",GXType.Char,40,0) ,
			 new ParDef("RoleAppPrmToken",GXType.Char,254,0)
			 };
			 Object[] prmROLEAPPPRM3;
			 prmROLEAPPPRM3 = new Object[] {
			 };
			 Object[] prmROLEAPPPRM4;
			 prmROLEAPPPRM4 = new Object[] {
			 new ParDef("RepId",GXType.Int32,9,0) ,
			 new ParDef("AppId",GXType.Int64,12,0) ,
			 new ParDef("AppPrmGUID",GXType.Char,40,0)
			 };
			 Object[] prmROLEAPPPRM5;
			 prmROLEAPPPRM5 = new Object[] {
			 new ParDef("AppPrmName",GXType.Char,254,0) ,
			 new ParDef("RepId",GXType.Int32,9,0) ,
			 new ParDef("RoleId",GXType.Int64,12,0) ,
			 new ParDef("AppId",GXType.Int64,12,0) ,
			 new ParDef("AppPrmGUID",GXType.Char,40,0) ,
			 new ParDef("RoleAppPrmToken",GXType.Char,254,0)
			 };
			 // The ParDef arrays list parameters in the same order as the ? placeholders.
			 // ROLEAPPPRM2 locks the row it reads with FOR UPDATE OF AppPrmName. ROLEAPPPRM3 takes
			 // no parameters and walks the whole table in full-key order.
			 def= new CursorDef[] {
					new CursorDef("ROLEAPPPRM2", "SELECT AppPrmName, AppPrmGUID, AppId, RoleId, RepId, RoleAppPrmToken FROM gam.RoleAppPrm WHERE RepId = ? AND RoleId = ? AND AppId = ? AND AppPrmGUID = ? AND RoleAppPrmToken = ?  FOR UPDATE OF AppPrmName", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, true, this,prmROLEAPPPRM2,1, GxCacheFrequency.OFF ,true,false )
					,new CursorDef("ROLEAPPPRM3", "SELECT RepId, RoleId, AppId, AppPrmGUID, RoleAppPrmToken FROM gam.RoleAppPrm ORDER BY RepId, RoleId, AppId, AppPrmGUID, RoleAppPrmToken ", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, true, this,prmROLEAPPPRM3,1, GxCacheFrequency.OFF ,true,false )
					,new CursorDef("ROLEAPPPRM4", "SELECT AppPrmName FROM gam.AppPermission WHERE RepId = ? AND AppId = ? AND AppPrmGUID = ? ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, true, this,prmROLEAPPPRM4,1, GxCacheFrequency.OFF ,true,false )
					,new CursorDef("ROLEAPPPRM5", "UPDATE gam.RoleAppPrm SET AppPrmName=?  WHERE RepId = ? AND RoleId = ? AND AppId = ? AND AppPrmGUID = ? AND RoleAppPrmToken = ?", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK
					,prmROLEAPPPRM5)
			};
			}
		}
	}
}
