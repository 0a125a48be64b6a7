using System;
using System.Data;
using Model;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>The K3 production BOM (生产BOM, bill type 50): a parent item and its components.</summary>
    public class ClsGy_ICBomBill_K3 : ClsBillBase<Model.ClsGy_ICBomBill_K3, ClsGy_ICBomBillSub_K3>
    {
        /// <summary>True when another bill than lID has the number, as the editor reads it (true refuses).</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lID)
        {
            return BillNoUsed(sBillNo, oStatus, lID);
        }

        /// <summary>The BOM of an item: the one in use first, else the latest one not voided.</summary>
        public bool Get_BOMIDByMaterID(long lMaterID, ref long lBomID, ref string sBillNo)
        {
            DataTable dt = new ClsCN().GetTable("select HInterID,HBillNo from Gy_ICBomBill_K3 where HMaterID=@p0 and HDeleteMan='' "
                + "order by case when HCloseMan<>'' then 0 else 1 end, HInterID desc", lMaterID);
            if (dt.Rows.Count == 0)
                return false;
            lBomID = Convert.ToInt64(dt.Rows[0]["HInterID"]);
            sBillNo = dt.Rows[0]["HBillNo"].ToString();
            return true;
        }

        /// <summary>
        /// Whether every item of temporary BOM lTmpID (its parent and its lines) is a K3 material, by its number;
        /// otherwise the missing ones are named in sReturn.
        /// </summary>
        public bool CheckBomMater(long lTmpID, ref string sReturn)
        {
            DataTable dt = new ClsCN().GetTable("select t.HMaterNumber from (select 0 as HEntryID, HMaterNumber from Gy_ICBomBill_Tmp where HInterID=@p0"
                + " union all select HEntryID, HMaterNumber from Gy_ICBomBillSub_Tmp where HInterID=@p0) t"
                + " where not exists (select 1 from K3_Material k where k.HNumber=t.HMaterNumber) order by t.HEntryID", lTmpID);
            if (Convert.ToInt64(new ClsCN().GetTable("select count(*) from Gy_ICBomBill_Tmp where HInterID=@p0", lTmpID).Rows[0][0]) == 0)
            {
                sReturn = "临时BOM不存在！";
                return false;
            }
            if (dt.Rows.Count > 0)
            {
                string sMissing = "";
                foreach (DataRow row in dt.Rows)
                    sMissing += (sMissing == "" ? "" : ",") + row[0];
                sReturn = "物料" + sMissing + "在金蝶中不存在，请先生成物料！";
                return false;
            }
            sReturn = "";
            return true;
        }

        /// <summary>
        /// Makes the K3 BOM of temporary BOM lTmpID (its items found by number) and notes it on the temporary BOM
        /// (HK3BomInterID).
        /// </summary>
        public bool AddBomBill(long lTmpID, ref string sReturn)
        {
            ClsGy_ICBomBill_Tmp oTmp = new ClsGy_ICBomBill_Tmp();
            if (!oTmp.ShowBill(lTmpID, ref sReturn))
                return false;
            Func<string, long> item = sNumber => Convert.ToInt64(new ClsCNK3().GetTable(
                "select coalesce(max(HItemID),0) from K3_Material where HNumber=@p0", sNumber).Rows[0][0]);
            omodel = new Model.ClsGy_ICBomBill_K3();
            omodel.HBillNo = ClsPub.CreateBillCode("50", ref sReturn, true);
            omodel.HDate = DateTime.Today;
            omodel.HYear = DateTime.Today.Year;
            omodel.HPeriod = DateTime.Today.Month;
            omodel.HRemark = "临时BOM导入";
            omodel.HParentID = oTmp.omodel.HParentID;
            omodel.HVersion = oTmp.omodel.HVersion;
            omodel.HPicNo = oTmp.omodel.HChartNumber;
            omodel.HMaterID = item(oTmp.omodel.HMaterNumber);
            omodel.HUnitID = oTmp.omodel.HUnitID;
            omodel.HQty = oTmp.omodel.HQty;
            omodel.HProdRate = (float)oTmp.omodel.HYield;
            omodel.HJump = "1059";
            DetailColl = new System.Collections.Generic.List<ClsGy_ICBomBillSub_K3>();
            foreach (ClsGy_ICBomBillSub_Tmp oLine in oTmp.DetailColl)
                DetailColl.Add(new ClsGy_ICBomBillSub_K3
                {
                    HEntryID = oLine.HEntryID,
                    HMaterID = item(oLine.HMaterNumber),
                    HUnitID = oLine.HUnitID,
                    HQty = oLine.HAuxQty,
                    HRelQty = oLine.HAuxQty,
                    HWasteRate = (float)oLine.HScrap,
                    HWhID = oLine.HWHID,
                    HSPID = oLine.HSPID,
                    HRemark = oLine.HRemark,
                    HSourceInterID = lTmpID,
                    HSourceEntryID = oLine.HEntryID,
                    HSourceBillType = oTmp.BillType,
                    HSourceBillNo = oTmp.omodel.HBillNo
                });
            if (!AddBill(ref sReturn))
                return false;
            new ClsCN().Execute("update Gy_ICBomBill_Tmp set HK3BomInterID=@p0 where HInterID=@p1", omodel.HInterID, lTmpID);
            return true;
        }
    }
}
