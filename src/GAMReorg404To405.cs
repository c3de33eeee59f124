/*
 * Changes the gam schema: it widens several Repository and SecurityPolicy columns to INT, adds
 * columns to Session, SessionHistory and User, creates SysConnectionConfig, and rebuilds indexes
 * on Session and EventSuscription. execute calls initialize, which builds the result buffers and
 * wires them to pr_default through the reorg__default cursors, and then executePrivate.
 * executePrivate runs PreviousCheck, which queries the system catalog through tableexist and
 * ColumnExist, and goes on to ExecuteReorganization only if no added column or table is already
 * there. ExecuteReorganization prints row counts, assigns a message to each block number,
 * registers seven blocks by name and submits them on one thread. Every DDL statement goes through
 * the shared RGZ field.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Reorg;

namespace Jalnora.Security.API
{
   public class reorg : GXReorganization
   {
      /// <summary>
      /// ExecuteReorganization does its counting and block submission only while this is 0.
      /// </summary>
      protected short ErrCode ;
      /// <summary>
      /// Row counts filled by TablesCount from cursors 0 to 5, one field per table, each printed
      /// through PrintRecordCount.
      /// </summary>
      protected int RepositoryCount ;
      protected int SessionCount ;
      protected int SecurityPolicyCount ;
      protected int SessionHistoryCount ;
      protected int UserCount ;
      protected int EventSuscriptionCount ;
      protected string scmdbuf ;
      /// <summary>
      /// Schema name used by PreviousCheck for the catalog owner comparison; it is set to "gam",
      /// the same prefix every DDL statement uses.
      /// </summary>
      protected string sSchemaVar ;
      protected string sTableName ;
      protected string sMySchemaName ;
      protected string sMyColumnName ;

      /// <summary>
      /// Null flags copied from the lookup buffers alongside the values below.
      /// </summary>
      protected bool ntablename ;
      protected bool nschemaname ;
      protected bool ncolumnname ;
      protected bool ntabid ;
      protected bool ntabid1 ;

      /// <summary>
      /// Values from the most recent catalog row read by tableexist or ColumnExist; each fetched
      /// row overwrites them, so after a lookup they hold the last row.
      /// </summary>
      protected string tablename ;
      protected string schemaname ;
      protected string columnname ;
      protected string tabid ;
      protected string tabid1 ;
      /// <summary>
      /// Both constructors fetch this store, but every statement in this class runs on dsDefault.
      /// </summary>
      protected IGxDataStore dsGAM;
      /// <summary>
      /// Every GxCommand and cursor here runs against this store's Db connection.
      /// </summary>
      protected IGxDataStore dsDefault;
      /// <summary>
      /// Shared command slot: each statement assigns a new GxCommand here, executes it and drops it
      /// before the next assignment, so only one statement is in flight at a time.
      /// </summary>
      protected GxCommand RGZ;
      /// <summary>
      /// Created in initialize; the integer passed to execute, close, getStatus and readNext is an
      /// index into the reorg__default cursor array (0 to 7).
      /// </summary>
      protected IDataStoreProvider pr_default;
      /// <summary>
      /// One-element buffers: getResults writes each fetched value into index 0. initialize hands
      /// these exact array references to pr_default, so replacing an array after initialize would
      /// leave the provider writing into the old one.
      /// </summary>
      protected int[] P00012_ARepositoryCount ;
      protected int[] P00023_ASessionCount ;
      protected int[] P00034_ASecurityPolicyCount ;
      protected int[] P00045_ASessionHistoryCount ;
      protected int[] P00056_AUserCount ;
      protected int[] P00067_AEventSuscriptionCount ;
      /// <summary>
      /// Buffers for cursor 6, read by tableexist; only the two string arrays are registered with
      /// pr_default.
      /// </summary>
      protected string[] P00078_Atablename ;
      protected bool[] P00078_ntablename ;
      protected string[] P00078_Aschemaname ;
      protected bool[] P00078_nschemaname ;
      /// <summary>
      /// Buffers for cursor 7, read by ColumnExist; the five string arrays are registered with
      /// pr_default in the same order that getResults writes them.
      /// </summary>
      protected string[] P00089_Atablename ;
      protected bool[] P00089_ntablename ;
      protected string[] P00089_Aschemaname ;
      protected bool[] P00089_nschemaname ;
      protected string[] P00089_Acolumnname ;
      protected bool[] P00089_ncolumnname ;
      protected string[] P00089_Atabid ;
      protected bool[] P00089_ntabid ;
      protected string[] P00089_Atabid1 ;
      protected bool[] P00089_ntabid1 ;

      /// <summary>
      /// Standalone entry: builds its own context, loads the data stores into it and only then
      /// looks up the GAM and Default stores, and marks the run as main.
      /// </summary>
      public reorg( )
      {
         context = new GxContext( );
         // Must run before the GetDataStore calls below, which read from the stores it loads.
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Modern");
      }

      /// <summary>
      /// Embedded entry: reuses the caller's context and does not load data stores, so that context
      /// must already contain the GAM and Default stores.
      /// </summary>
      public reorg( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// initialize must run first because it creates pr_default and the buffers that PreviousCheck
      /// and TablesCount use.
      /// </summary>
      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs the reorganization only when PreviousCheck returns true; on false, the message
      /// recorded by SetCheckError is the only result.
      /// </summary>
      void executePrivate( )
      {
         if ( PreviousCheck( ) )
         {
            ExecuteReorganization();
         }
      }

      void FirstActions( )
      {
      }

      /// <summary>
      /// Changes four Repository columns to INT with separate ALTER statements. No try/catch wraps
      /// them, so if one ExecuteStmt throws, the ALTERs after it in this method are skipped.
      /// </summary>
      public void ReorganizeRepository( )
      {
         string cmdBuffer = "";
         cmdBuffer = " ALTER TABLE gam.Repository MODIFY RepUserSessionCacheTimeout INT " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         // Dropping the command before RGZ is reassigned releases it; each statement below follows
         // the same create, execute and drop sequence.
         RGZ.Drop();
         cmdBuffer = " ALTER TABLE gam.Repository MODIFY RepUserTimeToUnblock INT " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer = " ALTER TABLE gam.Repository MODIFY RepUserRecPwdKeyTimeOut INT " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer = " ALTER TABLE gam.Repository MODIFY RepUserActTimeOut INT " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
      }

      /// <summary>
      /// Adds four Session columns, drops two old indexes and builds eight indexes. Each index uses
      /// the same pattern: try CREATE, and if it throws, drop the index and create it again.
      /// </summary>
      public void ReorganizeSession( )
      {
         string cmdBuffer = "";
         // When MustRunCheck is on, PreviousCheck has already stopped the run if any of these four
         // columns exists, so this ADD does not meet a column that is already there.
         cmdBuffer = " ALTER TABLE gam.Session ADD (SesEndedByOtherLogin BOOLEAN , SesOTPExpire DateTime Year to Second , SesOTP varchar(250) , SesIdToken lvarchar(4096) ) " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // These drops pass GX_MASKNOTFOUND instead of the GX_NOMASK used by the creates. The two
         // indexes are removed here and not recreated.
         cmdBuffer = " DROP INDEX gam.ISESSION1 " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer = " DROP INDEX gam.ISESSION " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
         // Example: if ISESOPESYS already exists and the CREATE throws, the catch drops it and
         // runs the same CREATE again. That second CREATE is outside any try, so if it also fails,
         // the exception leaves the method.
         try
         {
            cmdBuffer = " CREATE INDEX gam.ISESOPESYS ON gam.Session (OpeSysId ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            cmdBuffer = " DROP INDEX gam.ISESOPESYS " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
            cmdBuffer = " CREATE INDEX gam.ISESOPESYS ON gam.Session (OpeSysId ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         try
         {
            // Composite index with UserGUID first, then RepId; column order matters for which
            // lookups can use it.
            cmdBuffer = " CREATE INDEX gam.ISESUSER ON gam.Session (UserGUID ,RepId ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            cmdBuffer = " DROP INDEX gam.ISESUSER " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
            cmdBuffer = " CREATE INDEX gam.ISESUSER ON gam.Session (UserGUID ,RepId ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         try
         {
            // Index on SesToken alone.
            cmdBuffer = " CREATE INDEX gam.USESTOKEN ON gam.Session (SesToken ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            cmdBuffer = " DROP INDEX gam.USESTOKEN " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
            cmdBuffer = " CREATE INDEX gam.USESTOKEN ON gam.Session (SesToken ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         try
         {
            // Four-column index led by RepId; the index at 300 has the same columns except RepId.
            cmdBuffer = " CREATE INDEX gam.USESREPPARENTTOKENUSERSTS ON gam.Session (RepId ,SesExtToken ,UserGUID ,SesSts ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            cmdBuffer = " DROP INDEX gam.USESREPPARENTTOKENUSERSTS " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
            cmdBuffer = " CREATE INDEX gam.USESREPPARENTTOKENUSERSTS ON gam.Session (RepId ,SesExtToken ,UserGUID ,SesSts ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         try
         {
            // Five-column index ending in SesRefreshToken.
            cmdBuffer = " CREATE INDEX gam.USESREFRESHTOKEN ON gam.Session (RepId ,SesType ,SesSts ,SesAppId ,SesRefreshToken ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            cmdBuffer = " DROP INDEX gam.USESREFRESHTOKEN " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
            cmdBuffer = " CREATE INDEX gam.USESREFRESHTOKEN ON gam.Session (RepId ,SesType ,SesSts ,SesAppId ,SesRefreshToken ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         try
         {
            // Index on UserGUID, SesAppId and SesExtToken.
            cmdBuffer = " CREATE INDEX gam.USESUSERAPPPARENT ON gam.Session (UserGUID ,SesAppId ,SesExtToken ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            cmdBuffer = " DROP INDEX gam.USESUSERAPPPARENT " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
            cmdBuffer = " CREATE INDEX gam.USESUSERAPPPARENT ON gam.Session (UserGUID ,SesAppId ,SesExtToken ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         try
         {
            cmdBuffer = " CREATE INDEX gam.USESPARENTTOKENUSERSTS ON gam.Session (SesExtToken ,UserGUID ,SesSts ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            cmdBuffer = " DROP INDEX gam.USESPARENTTOKENUSERSTS " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
            cmdBuffer = " CREATE INDEX gam.USESPARENTTOKENUSERSTS ON gam.Session (SesExtToken ,UserGUID ,SesSts ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         try
         {
            // Seven-column index whose last key, SesDate, is descending. SesOTP, one of its keys,
            // is added at the start of this method, so the column must exist before this index is
            // created.
            cmdBuffer = " CREATE INDEX gam.USESSIONUSEROTPCODE ON gam.Session (RepId ,SesAppId ,SesAutTypeName ,UserGUID ,SesSts ,SesOTP ,SesDate DESC) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            cmdBuffer = " DROP INDEX gam.USESSIONUSEROTPCODE " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
            cmdBuffer = " CREATE INDEX gam.USESSIONUSEROTPCODE ON gam.Session (RepId ,SesAppId ,SesAutTypeName ,UserGUID ,SesSts ,SesOTP ,SesDate DESC) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
      }

      /// <summary>
      /// Changes two SecurityPolicy columns to INT; like the Repository ALTERs, a throw here skips
      /// the second statement.
      /// </summary>
      public void ReorganizeSecurityPolicy( )
      {
         string cmdBuffer = "";
         cmdBuffer = " ALTER TABLE gam.SecurityPolicy MODIFY SecPolFrecMinChangePwd INT " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
         cmdBuffer = " ALTER TABLE gam.SecurityPolicy MODIFY SecPolSesTimeOut INT " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
      }

      public void ReorganizeSessionHistory( )
      {
         string cmdBuffer = "";
         // Adds two SessionHistory columns; PreviousCheck screens both when MustRunCheck is on.
         cmdBuffer = " ALTER TABLE gam.SessionHistory ADD (SesHisEndedByOtherLogin BOOLEAN , SesHisIdToken lvarchar(4096) ) " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
      }

      /// <summary>
      /// Adds eight User columns in one ALTER. UserOTPLastDateRequestCode is stored to day
      /// precision, while the other two datetime columns keep seconds.
      /// </summary>
      public void ReorganizeUser( )
      {
         string cmdBuffer = "";
         cmdBuffer = " ALTER TABLE gam.User ADD (UserLastFailedLoginAttempt DateTime Year to Second , UserFailedLoginAttempts SMALLINT , UserOTPFailedAttempts SMALLINT , UserOTPLastDateRequestCode DateTime Year to Day , UserOTPDailyNumberCodes SMALLINT , UserOTPLastLockedDate DateTime Year to Second , UserOTPNumberLocked SMALLINT , UserEnableTwoFactorAuth BOOLEAN ) " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
      }

      /// <summary>
      /// Creates SysConnectionConfig with a three-column primary key. If the CREATE throws, the
      /// catch tries to remove whatever object holds the name and then creates the table again.
      /// </summary>
      public void CreateSysConnectionConfig( )
      {
         string cmdBuffer = "";
         try
         {
            cmdBuffer = " CREATE TABLE gam.SysConnectionConfig (SysConnCfgKey CHAR(40) NOT NULL , SysConnCfgRep CHAR(40) NOT NULL , SysConnCfgName varchar(120) NOT NULL , SysConnCfgUser varchar(100) , SysConnCfgPwd CHAR(254) NOT NULL , SysConnCfgJson TEXT , PRIMARY KEY(SysConnCfgKey, SysConnCfgRep, SysConnCfgName))  ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            // Each drop is tried only if the one before it threw: TABLE, then VIEW, then FUNCTION.
            // A failure of the last one is swallowed. Example: if a view holds the name, the
            // CREATE fails, DROP TABLE fails, DROP VIEW succeeds, and the CREATE at 437 runs.
            try
            {
               cmdBuffer = " DROP TABLE gam.SysConnectionConfig " + " ";
               RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
               RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
               /* Using cursor RGZ */
               RGZ.ExecuteStmt();
               RGZ.Drop();
            }
            catch
            {
               try
               {
                  cmdBuffer = " DROP VIEW gam.SysConnectionConfig " + " ";
                  RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
                  RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
                  /* Using cursor RGZ */
                  RGZ.ExecuteStmt();
                  RGZ.Drop();
               }
               catch
               {
                  try
                  {
                     cmdBuffer = " DROP FUNCTION gam.SysConnectionConfig " + " ";
                     RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
                     RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
                     /* Using cursor RGZ */
                     RGZ.ExecuteStmt();
                     RGZ.Drop();
                  }
                  catch
                  {
                  }
               }
            }
            // This repeat CREATE sits outside any try, so if it fails the exception leaves the
            // method.
            cmdBuffer = " CREATE TABLE gam.SysConnectionConfig (SysConnCfgKey CHAR(40) NOT NULL , SysConnCfgRep CHAR(40) NOT NULL , SysConnCfgName varchar(120) NOT NULL , SysConnCfgUser varchar(100) , SysConnCfgPwd CHAR(254) NOT NULL , SysConnCfgJson TEXT , PRIMARY KEY(SysConnCfgKey, SysConnCfgRep, SysConnCfgName))  ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
      }

      /// <summary>
      /// Rebuilds UEVENTSUSCRIPTION on four EventSuscription columns. It drops the index first, so
      /// the CREATE normally finds no index with that name. If the CREATE still throws, it drops
      /// the index again and recreates it outside a try.
      /// </summary>
      public void ReorganizeEventSuscription( )
      {
         string cmdBuffer = "";
         cmdBuffer = " DROP INDEX gam.UEVENTSUSCRIPTION " + " ";
         RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
         RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
         /* Using cursor RGZ */
         RGZ.ExecuteStmt();
         RGZ.Drop();
         try
         {
            cmdBuffer = " CREATE INDEX gam.UEVENTSUSCRIPTION ON gam.EventSuscription (RepId ,EveSusEntity ,EveSusStatus ,EveSusDsc ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
         catch
         {
            cmdBuffer = " DROP INDEX gam.UEVENTSUSCRIPTION " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_MASKNOTFOUND | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
            cmdBuffer = " CREATE INDEX gam.UEVENTSUSCRIPTION ON gam.EventSuscription (RepId ,EveSusEntity ,EveSusStatus ,EveSusDsc ) " + " ";
            RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault, 0, true, false, null);
            RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
            /* Using cursor RGZ */
            RGZ.ExecuteStmt();
            RGZ.Drop();
         }
      }

      /// <summary>
      /// Skipped in resume mode. Each of cursors 0 to 5 runs a COUNT(*) that returns one row, read
      /// from index 0 of its buffer and printed before the cursor closes.
      /// </summary>
      void TablesCount( )
      {
         if ( ! IsResumeMode( ) )
         {
            /* Using cursor P00012 */
            pr_default.execute(0);
            RepositoryCount = P00012_ARepositoryCount[0];
            pr_default.close(0);
            PrintRecordCount( "Repository", RepositoryCount);
            /* Using cursor P00023 */
            pr_default.execute(1);
            SessionCount = P00023_ASessionCount[0];
            pr_default.close(1);
            PrintRecordCount( "Session", SessionCount);
            /* Using cursor P00034 */
            pr_default.execute(2);
            SecurityPolicyCount = P00034_ASecurityPolicyCount[0];
            pr_default.close(2);
            PrintRecordCount( "SecurityPolicy", SecurityPolicyCount);
            /* Using cursor P00045 */
            pr_default.execute(3);
            SessionHistoryCount = P00045_ASessionHistoryCount[0];
            pr_default.close(3);
            PrintRecordCount( "SessionHistory", SessionHistoryCount);
            /* Using cursor P00056 */
            pr_default.execute(4);
            UserCount = P00056_AUserCount[0];
            pr_default.close(4);
            PrintRecordCount( "User", UserCount);
            /* Using cursor P00067 */
            pr_default.execute(5);
            EventSuscriptionCount = P00067_AEventSuscriptionCount[0];
            pr_default.close(5);
            PrintRecordCount( "EventSuscription", EventSuscriptionCount);
         }
      }

      /// <summary>
      /// When MustRunCheck is false, it returns true without querying anything. Otherwise it checks
      /// the 14 added columns and the new table in turn, and stops at the first one found with a
      /// GXM_column_exist or GXM_table_exist message. The MODIFY and index steps are not checked
      /// here.
      /// </summary>
      bool PreviousCheck( )
      {
         if ( ! MustRunCheck( ) )
         {
            return true ;
         }
         sSchemaVar = "gam";
         if ( ColumnExist("Session", sSchemaVar, "SesEndedByOtherLogin") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"SesEndedByOtherLogin", "Session"}) );
            return false ;
         }
         if ( ColumnExist("Session", sSchemaVar, "SesOTPExpire") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"SesOTPExpire", "Session"}) );
            return false ;
         }
         if ( ColumnExist("Session", sSchemaVar, "SesOTP") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"SesOTP", "Session"}) );
            return false ;
         }
         if ( ColumnExist("Session", sSchemaVar, "SesIdToken") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"SesIdToken", "Session"}) );
            return false ;
         }
         if ( ColumnExist("SessionHistory", sSchemaVar, "SesHisEndedByOtherLogin") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"SesHisEndedByOtherLogin", "SessionHistory"}) );
            return false ;
         }
         if ( ColumnExist("SessionHistory", sSchemaVar, "SesHisIdToken") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"SesHisIdToken", "SessionHistory"}) );
            return false ;
         }
         if ( ColumnExist("User", sSchemaVar, "UserLastFailedLoginAttempt") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"UserLastFailedLoginAttempt", "User"}) );
            return false ;
         }
         if ( ColumnExist("User", sSchemaVar, "UserFailedLoginAttempts") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"UserFailedLoginAttempts", "User"}) );
            return false ;
         }
         if ( ColumnExist("User", sSchemaVar, "UserOTPFailedAttempts") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"UserOTPFailedAttempts", "User"}) );
            return false ;
         }
         if ( ColumnExist("User", sSchemaVar, "UserOTPLastDateRequestCode") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"UserOTPLastDateRequestCode", "User"}) );
            return false ;
         }
         if ( ColumnExist("User", sSchemaVar, "UserOTPDailyNumberCodes") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"UserOTPDailyNumberCodes", "User"}) );
            return false ;
         }
         if ( ColumnExist("User", sSchemaVar, "UserOTPLastLockedDate") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"UserOTPLastLockedDate", "User"}) );
            return false ;
         }
         if ( ColumnExist("User", sSchemaVar, "UserOTPNumberLocked") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"UserOTPNumberLocked", "User"}) );
            return false ;
         }
         if ( ColumnExist("User", sSchemaVar, "UserEnableTwoFactorAuth") )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_column_exist", new   Object[]  {"UserEnableTwoFactorAuth", "User"}) );
            return false ;
         }
         // SysConnectionConfig must not already exist when MustRunCheck is on, even though
         // CreateSysConnectionConfig has its own drop-and-retry path.
         if ( tableexist("SysConnectionConfig", sSchemaVar) )
         {
            SetCheckError( GXResourceManager.GetMessage( "GXM_table_exist", new   Object[]  {"SysConnectionConfig"}) );
            return false ;
         }
         return true ;
      }

      /// <summary>
      /// Runs cursor 6 against systables. Only the table name goes through LOWER in the SQL and the
      /// owner is compared as given; for example ("SysConnectionConfig", "gam") matches tabname
      /// sysconnectionconfig with owner gam. Any fetched row makes the result true and no row
      /// leaves it false; the cursor is closed in both cases.
      /// </summary>
      bool tableexist( string sTableName ,
                       string sMySchemaName )
      {
         bool tableExist = false ;
         /* Using cursor P00078 */
         pr_default.execute(6, new Object[] {sTableName, sMySchemaName});
         // The loop ends when getStatus returns 101; each row read before that sets the flag and
         // copies the buffers into the fields.
         while ( (pr_default.getStatus(6) != 101) )
         {
            tablename = P00078_Atablename[0] ;
            ntablename = P00078_ntablename[0] ;
            schemaname = P00078_Aschemaname[0] ;
            nschemaname = P00078_nschemaname[0] ;
            tableExist = true ;
            pr_default.readNext(6);
         }
         pr_default.close(6);
         return tableExist ;
      }

      /// <summary>
      /// Runs cursor 7, which joins systables and syscolumns on tabid. Table and column names are
      /// lowercased in the SQL, the owner is not. Example: ("User", "gam", "UserOTPNumberLocked")
      /// looks for tabname user, owner gam and colname userotpnumberlocked; one matching row
      /// returns true.
      /// </summary>
      bool ColumnExist( string sTableName ,
                        string sMySchemaName ,
                        string sMyColumnName )
      {
         bool columnExist = false ;
         /* Using cursor P00089 */
         pr_default.execute(7, new Object[] {sTableName, sMySchemaName, sMyColumnName});
         while ( (pr_default.getStatus(7) != 101) )
         {
            tablename = P00089_Atablename[0] ;
            ntablename = P00089_ntablename[0] ;
            schemaname = P00089_Aschemaname[0] ;
            nschemaname = P00089_nschemaname[0] ;
            columnname = P00089_Acolumnname[0] ;
            ncolumnname = P00089_ncolumnname[0] ;
            tabid = P00089_Atabid[0] ;
            ntabid = P00089_ntabid[0] ;
            tabid1 = P00089_Atabid1[0] ;
            ntabid1 = P00089_ntabid1[0] ;
            columnExist = true ;
            pr_default.readNext(7);
         }
         pr_default.close(7);
         return columnExist ;
      }

      /// <summary>
      /// Registers the seven blocks. The numbers 1 to 7 match the SetMsg ids in
      /// SetPrecedencetables, and each string must keep matching the public method it refers to.
      /// </summary>
      void ExecuteOnlyTablesReorganization( )
      {
         ReorgExecute.RegisterBlockForSubmit( 1, "ReorganizeRepository", new Object[]{ });
         ReorgExecute.RegisterBlockForSubmit( 2, "ReorganizeSession", new Object[]{ });
         ReorgExecute.RegisterBlockForSubmit( 3, "ReorganizeSecurityPolicy", new Object[]{ });
         ReorgExecute.RegisterBlockForSubmit( 4, "ReorganizeSessionHistory", new Object[]{ });
         ReorgExecute.RegisterBlockForSubmit( 5, "ReorganizeUser", new Object[]{ });
         ReorgExecute.RegisterBlockForSubmit( 6, "CreateSysConnectionConfig", new Object[]{ });
         ReorgExecute.RegisterBlockForSubmit( 7, "ReorganizeEventSuscription", new Object[]{ });
      }

      void ExecuteOnlyRisReorganization( )
      {
      }

      /// <summary>
      /// SetOnlyOneThread is called before SubmitAll, so the registered blocks are submitted on one
      /// thread.
      /// </summary>
      void ExecuteTablesReorganization( )
      {
         ExecuteOnlyTablesReorganization();
         ExecuteOnlyRisReorganization();
         ReorgExecute.SetOnlyOneThread();
         ReorgExecute.SubmitAll();
      }

      void SetPrecedence( )
      {
         SetPrecedencetables();
         SetPrecedenceris();
      }

      /// <summary>
      /// Assigns each block number its progress message; block 6 uses GXM_filecrea because it
      /// creates a table, and the rest use GXM_fileupdate.
      /// </summary>
      void SetPrecedencetables( )
      {
         SetMsg( 1, GXResourceManager.GetMessage( "GXM_fileupdate", new   Object[]  {"Repository", ""}) );
         SetMsg( 2, GXResourceManager.GetMessage( "GXM_fileupdate", new   Object[]  {"Session", ""}) );
         SetMsg( 3, GXResourceManager.GetMessage( "GXM_fileupdate", new   Object[]  {"SecurityPolicy", ""}) );
         SetMsg( 4, GXResourceManager.GetMessage( "GXM_fileupdate", new   Object[]  {"SessionHistory", ""}) );
         SetMsg( 5, GXResourceManager.GetMessage( "GXM_fileupdate", new   Object[]  {"User", ""}) );
         SetMsg( 6, GXResourceManager.GetMessage( "GXM_filecrea", new   Object[]  {"SysConnectionConfig", ""}) );
         SetMsg( 7, GXResourceManager.GetMessage( "GXM_fileupdate", new   Object[]  {"EventSuscription", ""}) );
      }

      void SetPrecedenceris( )
      {
      }

      /// <summary>
      /// Order: print counts, then stop if PrintOnlyRecordCount is true; otherwise set the messages
      /// before submitting, so every block has its message when it runs.
      /// </summary>
      void ExecuteReorganization( )
      {
         if ( ErrCode == 0 )
         {
            TablesCount();
            if ( ! PrintOnlyRecordCount( ) )
            {
               FirstActions();
               SetPrecedence();
               ExecuteTablesReorganization();
            }
         }
      }

      /// <summary>
      /// Public wrapper that runs cleanup.
      /// </summary>
      public void UtilsCleanup( )
      {
         cleanup();
      }

      /// <summary>
      /// Commits the context's data stores through pr_default, then closes cursors.
      /// </summary>
      public override void cleanup( )
      {
         context.CommitDataStores( "", pr_default);
         CloseOpenCursors();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Fills every buffer before building DataStoreProvider, because the provider receives these
      /// array references. The outer array order matches cursor numbers 0 to 7, and within each
      /// entry the order matches the buf indexes getResults writes.
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         P00012_ARepositoryCount = new int[1] ;
         P00023_ASessionCount = new int[1] ;
         P00034_ASecurityPolicyCount = new int[1] ;
         P00045_ASessionHistoryCount = new int[1] ;
         P00056_AUserCount = new int[1] ;
         P00067_AEventSuscriptionCount = new int[1] ;
         sSchemaVar = "";
         sTableName = "";
         sMySchemaName = "";
         tablename = "";
         ntablename = false;
         schemaname = "";
         nschemaname = false;
         P00078_Atablename = new string[] {""} ;
         P00078_ntablename = new bool[] {false} ;
         P00078_Aschemaname = new string[] {""} ;
         P00078_nschemaname = new bool[] {false} ;
         sMyColumnName = "";
         columnname = "";
         ncolumnname = false;
         tabid = "";
         ntabid = false;
         tabid1 = "";
         ntabid1 = false;
         P00089_Atablename = new string[] {""} ;
         P00089_ntablename = new bool[] {false} ;
         P00089_Aschemaname = new string[] {""} ;
         P00089_nschemaname = new bool[] {false} ;
         P00089_Acolumnname = new string[] {""} ;
         P00089_ncolumnname = new bool[] {false} ;
         P00089_Atabid = new string[] {""} ;
         P00089_ntabid = new bool[] {false} ;
         P00089_Atabid1 = new string[] {""} ;
         P00089_ntabid1 = new bool[] {false} ;
         // Example: cursor 7's entry lists P00089_Atabid fourth, so getResults case 7 writes
         // column 4 through buf[3] into P00089_Atabid[0].
         pr_default = new DataStoreProvider(context, new reorg__default(),
            new Object[][] {
                new Object[] {
               P00012_ARepositoryCount
               }
               , new Object[] {
               P00023_ASessionCount
               }
               , new Object[] {
               P00034_ASecurityPolicyCount
               }
               , new Object[] {
               P00045_ASessionHistoryCount
               }
               , new Object[] {
               P00056_AUserCount
               }
               , new Object[] {
               P00067_AEventSuscriptionCount
               }
               , new Object[] {
               P00078_Atablename, P00078_Aschemaname
               }
               , new Object[] {
               P00089_Atablename, P00089_Aschemaname, P00089_Acolumnname, P00089_Atabid, P00089_Atabid1
               }
            }
         );
      }
   }


   /// <summary>
   /// Supplies the cursor SQL and parameter definitions to pr_default and copies each fetched row
   /// into the buffers registered in initialize.
   /// </summary>
   public class reorg__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Returns one ForEachCursor per definition; the array index is the cursor number used by the
      /// reorg class.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new ForEachCursor(def[3])
         ,new ForEachCursor(def[4])
         ,new ForEachCursor(def[5])
         ,new ForEachCursor(def[6])
         ,new ForEachCursor(def[7])
       };
      }

      /// <summary>
      /// Static, so it is built on the first cursorDefinitions call and reused by every instance
      /// after that.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            // Empty parameter list shared by the six COUNT cursors, none of which takes a
            // parameter.
            Object[] prmP00012;
            prmP00012 = new Object[] {
            };
            // Two 255-character parameters for tableexist: the table name, then the owner, in the
            // order of the two placeholders.
            Object[] prmP00078;
            prmP00078 = new Object[] {
            new ParDef("sTableName",GXType.Char,255,0) ,
            new ParDef("sMySchemaName",GXType.Char,255,0)
            };
            // Three parameters for ColumnExist, in the order of the placeholders: table, owner,
            // column.
            Object[] prmP00089;
            prmP00089 = new Object[] {
            new ParDef("sTableName",GXType.Char,255,0) ,
            new ParDef("sMySchemaName",GXType.Char,255,0) ,
            new ParDef("sMyColumnName",GXType.Char,255,0)
            };
            def = new CursorDef[] {
                new CursorDef("P00012", "SELECT COUNT(*) FROM gam.Repository ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00012,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00023", "SELECT COUNT(*) FROM gam.Session ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00012,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00034", "SELECT COUNT(*) FROM gam.SecurityPolicy ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00012,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00045", "SELECT COUNT(*) FROM gam.SessionHistory ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00012,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00056", "SELECT COUNT(*) FROM gam.User ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00012,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00067", "SELECT COUNT(*) FROM gam.EventSuscription ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00012,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P00078", "SELECT tabname, owner FROM systables WHERE tabname = LOWER(?) AND owner = ? ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00078,100, GxCacheFrequency.OFF ,false,false )
               ,new CursorDef("P00089", "SELECT T.tabname, T.owner, C.colname, T.tabid, C.tabid FROM systables T, syscolumns C WHERE T.tabname = LOWER(?) AND T.owner = ? AND C.colname = LOWER(?) AND C.tabid = T.tabid ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00089,100, GxCacheFrequency.OFF ,false,false )
            };
         }
      }

      /// <summary>
      /// Cursors 0 to 5 share one branch that reads column 1 as an int into buf[0][0]. Cursor 6
      /// reads two strings and cursor 7 reads five, each up to 255 characters; cursor 7 reads both
      /// tabid columns as strings. Any other cursor number writes nothing.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
               case 1 :
               case 2 :
               case 3 :
               case 4 :
               case 5 :
                  ((int[]) buf[0])[0] = rslt.getInt(1);
                  return;
               case 6 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 255);
                  ((string[]) buf[1])[0] = rslt.getString(2, 255);
                  return;
               case 7 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 255);
                  ((string[]) buf[1])[0] = rslt.getString(2, 255);
                  ((string[]) buf[2])[0] = rslt.getString(3, 255);
                  ((string[]) buf[3])[0] = rslt.getString(4, 255);
                  ((string[]) buf[4])[0] = rslt.getString(5, 255);
                  return;
         }
      }

      /// <summary>
      /// Passes the values to the base class, which binds them using the ParDef lists given to each
      /// CursorDef.
      /// </summary>
      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         base.setParameters(cursor, stmt, parms);
      }

   }

}
