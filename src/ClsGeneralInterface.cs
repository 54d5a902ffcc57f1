/*
 * Dispatches numbered function requests from other modules to performance-monitoring screens and
 * collection-task operations. A caller passes a function index and an argument, and gets back a
 * form, a true/false flag, a task ID or null through ReturnObj. The argument is either a
 * "$$"-joined string or an object array, depending on the case. Most cases build a new form on
 * every call, but the collection-task form is cached per instance and rebuilt once disposed. Case
 * 19 starts a background load of all collection tasks that later refills a tree node, and case 23
 * records the toggled task ID so that refill can reselect it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;

using System.ComponentModel;
using MetarCommonSupport;
using TelvaTor.PerfCollectTask;
using TelvaTor;
using TelvaTor.ActiveThreshold;

namespace TelvaTor
{
    /// <summary>
    /// 各模块接口类，各个模块使用该接口来进行模块间的调用关系
    /// </summary>
    public class ClsGeneralInterface : IFunGeneralInterface
    {
        //提供功能模块间通信的interface
        private static IFunGeneralInterface[] _componentArray;
        /// <summary>
        /// Static, so the array is shared by every instance, and it stays null until
        /// SetComponentArray is called.
        /// </summary>
        public static IFunGeneralInterface[] ComponentArray
        {
            get { return _componentArray; }
        }
        /// <summary>
        /// Called on any instance, this replaces the one static array seen by all instances.
        /// </summary>
        public void SetComponentArray(IFunGeneralInterface[] array) { _componentArray = array; }

        private static IDBAgent _dbAgent=null;
        /// <summary>
        /// The agent is created on first read and reused afterwards; case 18 queries through it.
        /// </summary>
        public static IDBAgent DbAgent
        {
            get
            {
                if (_dbAgent == null) { _dbAgent = ClsDBAccess.CreateDBAgent(); }
                return _dbAgent;
            }
        }
        public ClsGeneralInterface()
        { 
            
        }
        /// <summary>
        /// 功能调用接口
        /// </summary>
        /// <param name="FunId"></param>
        /// <param name="FunIndex"></param>
        /// <param name="InputArgument"></param>
        /// <param name="ReturnObj"></param>
        /// <param name="Errdescription"></param>
        public void FunGeneralInterface(string FunId, int FunIndex, object InputArgument, out object ReturnObj, out string Errdescription)
        {
            // Cases 14, 15 and 18 split this text; it is null when no argument was passed.
            string sInputArgument = InputArgument == null ? null : InputArgument.ToString();
            // ReturnObj starts as null, so the placeholder indexes 1, 3 and 5 and any index not
            // listed return null. Errdescription is only ever set to an empty string here.
            ReturnObj = null;
            Errdescription = "";
            switch (FunIndex)
            {
                //城域网运行质量监视
                case 1:
                    break;
                //性能阈值告警管理
                case 2://性能阈值告警管理
                    // A new form is returned on every call, and the caller decides how to show it.
                    ActiveThresholdFrm frmActivethreshold = new ActiveThresholdFrm();
                    ReturnObj = frmActivethreshold;
                    break;
                //性能数据展示
                case 3:
                    break;
                //网元延时
                case 5:
                    break;
                //指标监视
                case 7:
                    FrmPerfMonitor frmPerfMonitor = new FrmPerfMonitor();
                    ReturnObj = frmPerfMonitor;
                    break;
                case 8:
                    FrmPerfDynamicView frmPerfDynamic = new FrmPerfDynamicView();
                    ReturnObj = frmPerfDynamic;
                    break;
                //性能采集任务管理
                case 11:
                    // The property returns the cached form. It is restored from minimized, focused
                    // and raised before being handed back, with versionMode set from the argument
                    // text, or empty when the argument is null.
                    FrmPerfCollectTask.WindowState=FormWindowState.Normal ;
                    FrmPerfCollectTask .Focus ();
                    FrmPerfCollectTask.BringToFront();
                    FrmPerfCollectTask.versionMode = object.Equals(null, InputArgument) ? "" : InputArgument.ToString();
                    ReturnObj = FrmPerfCollectTask;
                    break;
                //流量分析
                case 12:
                    NetFlowDisplay frmNetFlowDisplay = new NetFlowDisplay();
                    ReturnObj = frmNetFlowDisplay;
                    break;
                //连接到端口
                case 13:
                    ConnToPorts frmConnToPorts = new ConnToPorts();
                    ReturnObj = frmConnToPorts;
                    break;

                case 14:
                    //InputArgument参数传入 
                    //string[0]:taskID
                    //string[1]:resID
                    //String[2]:objID
                    string[] sInputArray14 = ClsCommonFun.SplitString("$$", sInputArgument);
                    // Exactly three parts are required, e.g. "t1$$r2$$o3" gives taskID t1, resID
                    // r2 and objID o3. Any other count leaves ReturnObj null.
                    if (sInputArray14.Length == 3)
                    {
                        NetFlowDisplay frmNetFlowDisplay_1 = new NetFlowDisplay(sInputArray14[0], sInputArray14[1], sInputArray14[2]);
                        ReturnObj = frmNetFlowDisplay_1;
                    }
                    break;

                    //NetFlow分析数据
                case 15:
                    //InputArgument参数传入
                    //string[0]:objID
                    //string[1]:seriesName
                    string[] sInputArray = ClsCommonFun.SplitString("$$", sInputArgument);
                    // Two parts are required, objID then seriesName. The form is docked to fill so
                    // that the caller can host it inside a container.
                    if (sInputArray.Length == 2)
                    {
                        NetFlowAnalyse frmNetFlowAnalyse = new NetFlowAnalyse(sInputArray[0], sInputArray[1]);
                        frmNetFlowAnalyse.Dock = DockStyle.Fill;
                        ReturnObj = frmNetFlowAnalyse;
                    }
                    break;
                case 16:
                    TelvaTor.E2EMeasureAnalysis.FrmE2EMeasure frmE2EMeasure = new TelvaTor.E2EMeasureAnalysis.FrmE2EMeasure();
                    // ShowDialog blocks until the dialog is closed. ReturnObj stays null, so the
                    // caller gets nothing back for this index.
                    frmE2EMeasure.ShowDialog();
                    frmE2EMeasure.BringToFront();
                    frmE2EMeasure.Focus();
                    break;

                case 17:
                    // The form is shown modelessly from here rather than returned, so ReturnObj
                    // stays null.
                    NetFlowWhite.FrmNetFlowWhite frmNetFlowWhite = new NetFlowWhite.FrmNetFlowWhite();
                    frmNetFlowWhite.WindowState = FormWindowState.Normal;
                    frmNetFlowWhite.Focus();
                    frmNetFlowWhite.BringToFront();
                    frmNetFlowWhite .Show() ;
                    break;
                case 18://性能阈值告警编辑添加界面
                    //String[0]:resID
                    //String[1]:objectID
                    //String[2]:IndexEnField;
                    string[] sInputArray18 = ClsCommonFun.SplitString("$$", sInputArgument);
                    // The form is built before the part count is checked. With anything other than
                    // three parts the method returns with ReturnObj still null.
                    ActiveThreshold.frmPerfConfig frmPerfConfig = new frmPerfConfig();
                    if (sInputArray18.Length != 3) return;
                    frmPerfConfig.perf.Resid = sInputArray18[0];
                    frmPerfConfig.perf.ObjectID = sInputArray18[1];
                    // The display name comes from the shared data cache, looked up by the object
                    // ID just stored.
                    frmPerfConfig.perf.ObjectName = MetarCommonSupport.ShareData.Instance.GetObjNameById(frmPerfConfig.perf.ObjectID);
                    frmPerfConfig.perf.ParaEnName = sInputArray18[2];
                    // The Chinese index name is read by resource ID and English field name, with
                    // each value's quotes doubled first (a'b becomes a''b). If no row matches,
                    // ParaChName keeps whatever the form already held.
                    string sqlCh = " select d.chfield from dic_resperfindex d where d.resid='" + EscapeSql(frmPerfConfig.perf.Resid) + "' and d.enfield='" + EscapeSql(frmPerfConfig.perf.ParaEnName) + "'";
                    DataTable dtCh = DbAgent.ExeQuery(sqlCh);
                    if (dtCh.Rows .Count >0)
                        frmPerfConfig.perf.ParaChName = dtCh.Rows[0][0].ToString();
                    ReturnObj = frmPerfConfig;
                    break;
                case 19://背景线程读取该采集对象的性能采集任务并显示
                    //传入参数object[0]为：resID(性能采集对象的资源类型ID String)
                    //传入参数object[1]为：objID(性能采集对象的对象ID String)
                    //传入参数object[2]为：TreeNode，线程执行完后再改对象添加树节点
                    object[] InputObjs19 = InputArgument as object[];
                    // An object array of exactly three elements with a TreeNode third is needed.
                    // Otherwise nothing is started and ReturnObj stays null.
                    if (InputObjs19 != null && InputObjs19.Length == 3)
                    {
                        TreeNode perCollectionNode = InputObjs19[2] as TreeNode;
                        if (perCollectionNode != null)
                        {
                            // The worker and its two handlers are created only once per instance,
                            // so repeated calls do not attach the handlers again.
                            if (perCollectionBg == null)
                            {
                                perCollectionBg = new BackgroundWorker();
                                perCollectionBg.DoWork += new DoWorkEventHandler(perCollectionBg_DoWork);
                                perCollectionBg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(perCollectionBg_RunWorkerCompleted);
                            }
                            // While an earlier load is still running, this request is dropped
                            // rather than queued. Only the running job's arguments decide which
                            // node gets refilled.
                            if (!perCollectionBg.IsBusy) perCollectionBg.RunWorkerAsync(InputObjs19);
                        }
                    }
                    break;
                //添加一个性能采集任务配置
                case 20:
                    // The argument's text, or an empty string when it is null, is passed to the
                    // settings form as the task ID.
                    string taskID = object.Equals(null, InputArgument) ? "" : InputArgument.ToString();
                    FrmTaskSetting frmAddPerCollect = new FrmTaskSetting(taskID);
                    frmAddPerCollect.Text = "添加性能采集任务";

                    // The result is true only when the dialog closes with OK, and false for any
                    // other result.
                    if (frmAddPerCollect.ShowDialog() == DialogResult.OK)
                    {
                        ReturnObj = true;//说明已经添加
                    }
                    else
                    {
                        ReturnObj = false;//用户放弃添加
                    }
                    break;
                //编辑一个性能采集任务配置
                case 21:
                    // Here taskID is the ToString of the same entry object, because the edit goes
                    // ahead only when the argument is a PerfCollectTaskEntry.
                    taskID = object.Equals(null, InputArgument) ? "" : InputArgument.ToString();
                    PerfCollectTaskEntry aEditPerCollect = InputArgument as PerfCollectTaskEntry;
                    if (aEditPerCollect != null)
                    {
                        FrmTaskSetting frmEditPerCollect = new FrmTaskSetting(aEditPerCollect, taskID);
                        frmEditPerCollect.Text = "修改性能采集任务";
                        if (frmEditPerCollect.ShowDialog() == DialogResult.OK)
                        {
                            ReturnObj = true;//说明已经修改
                        }
                        else
                        {
                            ReturnObj = false;//用户放弃修改
                        }
                    }
                    else
                    {
                        ReturnObj = false;//修改失败
                    }
                    break;
                //删除一个性能采集任务配置
                case 22:
                    // The result is false when the argument is not an entry, when the user
                    // declines the confirmation, or when DelTask fails. A result message is shown
                    // after both a failed and a successful delete.
                    PerfCollectTaskEntry aDelPerCollect = InputArgument as PerfCollectTaskEntry;
                    if (aDelPerCollect != null)
                    {
                        //询问是否删除
                        string strShowName = aDelPerCollect.TaskName;
                        if (!ClsShowSuggestMessage.ShowIsDeleteMessage("性能采集任务", strShowName))
                        {
                            ReturnObj = false;//用户放弃删除
                            break;
                        }
                        if (!aDelPerCollect.DelTask())
                        {
                            ReturnObj = false;
                            ClsShowSuggestMessage.ShowDeleteMessage("性能采集任务", strShowName, false);
                            break;
                        }
                        ReturnObj = true;
                        ClsShowSuggestMessage.ShowDeleteMessage("性能采集任务", strShowName, true);
                    }
                    else
                    {
                        ReturnObj = false;
                    }
                    break;
                //启用停用一个性能采集任务
                case 23:
                    // The argument is expected as an object array with the entry at [0] and a
                    // boxed int at [1], which is unboxed directly. A value of 0 asks to enable the
                    // task, and any other value asks to disable it.
                    object[] InputObjs23 = InputArgument as object[];
                    PerfCollectTaskEntry aUPPerCollect = InputObjs23[0] as PerfCollectTaskEntry;
                    if (aUPPerCollect != null)
                    {
                        String strTaskID = aUPPerCollect.TaskID;
                        // The ID is stored before the change so that the next tree refill in
                        // perCollectionBg_RunWorkerCompleted selects this task.
                        perfTaskId = strTaskID;
                        if ((int)InputObjs23[1] == 0)
                        {
                            //检测是否与其他任务重复
                            string otherTaskName = "";
                            // Per the case comments, 1 means no other task collects the same
                            // objects, 0 means one does and names it in otherTaskName, and -1
                            // means the check failed. Only 0 shows a warning.
                            int checkRes= aUPPerCollect.CheckAvilable(out otherTaskName);
                            switch (checkRes)
                            {
                                case 1://未重复可以启动
                                    break;
                                case 0://重复，提示用户更改
                                    string sMessage = "当前任务的采集对象与任务 " + otherTaskName + " 的采集对象重复！\n 如果要启用该任务请先停用 " + otherTaskName + " 。";
                                    MetarMessageBox.Show(sMessage, "提示信息",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                case -1://出现异常
                                    break;
                            }
                            // A duplicate (0) or a failed check (-1) leaves the task disabled. The
                            // break leaves the switch on FunIndex, which skips the final ReturnObj
                            // = false, so the result stays null.
                            if (checkRes == 0 || checkRes == -1) break;

                            if (aUPPerCollect.SetAvilable(strTaskID, true))
                            {
                                ReturnObj = true;
                                ClsShowSuggestMessage.ShowStartOrStopMessage("性能采集任务", aUPPerCollect.TaskName, true, true);
                            }
                        }
                        else
                        {
                            if (aUPPerCollect.SetAvilable(strTaskID, false))
                            {
                                ReturnObj = true;
                                ClsShowSuggestMessage.ShowStartOrStopMessage("性能采集任务", aUPPerCollect.TaskName, true, false);
                            }
                            else
                            {
                                ClsShowSuggestMessage.ShowStartOrStopMessage("性能采集任务", aUPPerCollect.TaskName, false, false);
                            }
                        }
                        // ReturnObj is true only when SetAvilable succeeded, and false when it
                        // failed.
                        if (ReturnObj == null) ReturnObj = false;
                    }
                    else
                    {
                        ReturnObj = false;
                    }
                    break;
                // 任务信息包含 任务名 服务器IP 采集周期(周期单位如分钟，小时)   关联设备(如果按对象采集可展开查看)
                //typeof(InputArgument) = object[]  object[0] = DevExpress.XtraTreeList.TreeList;object[1]=PerfCollectTaskEntry;object[2]=objID
                case 24:
                    object[] InputObjs24 = InputArgument as object[];
                    // A wrong shape returns false before any node is appended.
                    if (InputObjs24 == null || InputObjs24.Length != 3)
                    {
                        ReturnObj = false;
                        break;
                    }
                    // Element [0] is the tree list to fill, [1] is the task, and [2] is the object
                    // ID whose text filters the related devices.
                    DevExpress.XtraTreeList.TreeList perCollectTreeList = InputObjs24[0] as DevExpress.XtraTreeList.TreeList;
                    PerfCollectTaskEntry aShowPerCollect = InputObjs24[1] as PerfCollectTaskEntry;
                    perCollectTreeList.AppendNode(new object[] {"任务名称", aShowPerCollect.TaskName }, null);
                    perCollectTreeList.AppendNode(new object[] { "采集服务器IP", aShowPerCollect.ServerIP }, null);
                    // Period and PeriodUnit are joined with no separator.
                    perCollectTreeList.AppendNode(new object[] { "采集周期", aShowPerCollect.Period + aShowPerCollect.PeriodUnit }, null);
                    perCollectTreeList.AppendNode(new object[] { "采集方式", aShowPerCollect.IsTemplate }, null);
                    // This node is the parent for the related-device rows added below.
                    DevExpress.XtraTreeList.Nodes.TreeListNode relateDev = perCollectTreeList.AppendNode(new object[] { "关联设备", "" }, null);
                    // Per-object tasks keep Objects as a table of tables of PerfCollectObjEntry,
                    // and only objects whose ObjID equals the given ID are listed, by UserLabel.
                    // Any other task lists its resource name as the single child.
                    if (aShowPerCollect.IsTemplate == "按对象采集")
                    {
                        foreach (DictionaryEntry de in aShowPerCollect.Objects)
                        {
                            Hashtable table = de.Value as Hashtable;
                            foreach (DictionaryEntry de2 in table)
                            {
                                PerfCollectObjEntry perobj=de2.Value as PerfCollectObjEntry;
                                if (InputObjs24[2].ToString() == perobj.ObjID)
                                {
                                    perCollectTreeList.AppendNode(new object[] { perobj.UserLabel, "" }, relateDev);
                                }
                            }
                        }
                    }
                    else
                    {
                        perCollectTreeList.AppendNode(new object[] { aShowPerCollect.ResName, "" }, relateDev);
                    }
                    // True is returned once the rows are appended, whether or not any device
                    // matched.
                    ReturnObj = true;
                    break;
                case 25://获取当前的性能采集任务id
                    // The entry is expected at [0]. Its TaskID is returned, or null when [0] is
                    // not an entry.
                    object[] inputObj = InputArgument as object[];
                    PerfCollectTaskEntry entry= inputObj[0] as PerfCollectTaskEntry;
                    if (entry != null)
                    {
                        ReturnObj = entry.TaskID;
                       
                    }
                    break;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal. Null passes
        /// through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 性能采集任务后台查询结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void perCollectionBg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null result means GetAllTaskList failed, and then the tree node keeps its current
            // children.
            if (e.Result != null)
            {
                // The result layout comes from perCollectionBg_DoWork: [0] is the three-element
                // argument from case 19, and [1] is the table of all tasks.
                object[] objects = e.Result as object[];
                object[] inputObjs19 = objects[0] as object[];
                Hashtable tasks = objects[1] as Hashtable;
                TreeNode perCollectionNode = inputObjs19[2] as TreeNode;
                // Old children are cleared so that only tasks from this load are shown.
                perCollectionNode.Nodes.Clear();

                foreach (DictionaryEntry de in tasks)
                {
                    bool checkID = false;
                    PerfCollectTaskEntry aEntry = de.Value as PerfCollectTaskEntry;
                    // Per-object tasks match when they contain both the resource ID and the object
                    // ID. Other tasks match on the resource type ID alone.
                    if (aEntry.IsTemplate == "按对象采集")
                    {
                        if (aEntry.Contains(inputObjs19[0].ToString(), inputObjs19[1].ToString())) checkID = true;
                    }
                    else
                    {
                        if (aEntry.ResID == inputObjs19[0].ToString()) checkID = true;
                    }
                    if (checkID)
                    {
                        string taskLabel = aEntry.GetTaskName();
                        TreeNode aNode = new TreeNode(taskLabel);
                        aNode.Tag = aEntry;

                        // Enabled tasks use image 1 and all others image 0. The selected image is
                        // the same, so the icon does not change when the node is selected.
                        aNode.ImageIndex = aEntry.IsAvailable == "启用" ? 1 : 0;
                        aNode.SelectedImageIndex = aNode.ImageIndex;
                        perCollectionNode.Nodes.Add(aNode);
                    }
                }
                if (perCollectionNode.Nodes.Count > 0)
                {
                    // The node whose task ID equals perfTaskId, last set by case 23, is selected
                    // and the tree takes focus. Until a toggle has happened, the empty ID matches
                    // no task.
                    foreach (TreeNode n in perCollectionNode.Nodes)
                    {
                        PerfCollectTaskEntry entry = n.Tag as PerfCollectTaskEntry;
                        if (perfTaskId == entry.TaskID)
                        {
                            perCollectionNode.TreeView.SelectedNode = n;
                            perCollectionNode.TreeView.Select();
                        }
                    }
                }
            }

            // Pending window messages are processed here, including after a failed load.
            Application.DoEvents();
        }
        /// <summary>
        /// 性能采集任务后台查询开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void perCollectionBg_DoWork(object sender, DoWorkEventArgs e)
        {
            // The load runs on the worker thread and touches no controls. The original argument is
            // passed through so that the completion handler knows which node to refill.
            PerfCollectTask.PerfCollectTask aPerfCollect = new PerfCollectTask.PerfCollectTask();
            Hashtable tasks = new Hashtable();
            if (aPerfCollect.GetAllTaskList(ref tasks))
            {
                object[] objs = new object[] { e.Argument, tasks };
                e.Result = objs;
            }
            else
            {
                e.Result = null;
            }
            
        }

       /// <summary>
       /// The cache behind the FrmPerfCollectTask property, used by case 11.
       /// </summary>
       private FrmPerfCollectTask _frmPerfCollectTask;
       /// <summary>
       /// Created on the first case 19 call and reused by later ones.
       /// </summary>
       private BackgroundWorker perCollectionBg = null;
       private FrmPerfCollectTask FrmPerfCollectTask
       {
           get
           {
               // A new form is built when none exists or the old one is disposing or disposed,
               // e.g. after the user closed it, so callers never get a dead form.
               if (_frmPerfCollectTask == null || _frmPerfCollectTask.Disposing || _frmPerfCollectTask.IsDisposed)
               {
                   _frmPerfCollectTask = new FrmPerfCollectTask();
               }
               return _frmPerfCollectTask;
           }
       }

       /// <summary>
       /// Holds the task last enabled or disabled through case 23, and is empty until then.
       /// </summary>
       string perfTaskId = string.Empty;
    }
}
