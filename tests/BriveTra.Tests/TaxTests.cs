/*
 * Sends, inquires and revokes invoices and documents through the send object that New_SendInvoices
 * builds. Each test then checks both the rows written back and the packets the tax server saved in
 * packets.json. Each step uses a new send object, and every test works on a fresh copy except
 * where nothing should change. A send sets the send status and tax fields on the header row, and a
 * later inquiry updates that status. A revoke marks the row revoked and sends a header that points
 * at the original tax id.
 */
using System.Data;
using BriveTra.General;
using BriveTra.TaxOperations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TaxCollectData.Library.Dto.Content;
using Xunit;
using ERP = BriveTra.DBLayer.ERP;
using POS = BriveTra.DBLayer.POS;

namespace BriveTra.Tests
{
    /// <summary>Send, inquire and revoke through SendInvoices as the lists call it, against both stand-ins.</summary>
    public class TaxTests
    {
        private const ERP.Enums.InvoiceType ERP_Sale = ERP.Enums.InvoiceType.فاکتور_فروش;
        private const POS.Enums.InvoiceType POS_Sale = POS.Enums.InvoiceType.فاکتور_فروش;

        public TaxTests()
        {
            StandIns.Use();
        }

        /// <summary>
        /// Each call reads the row anew, so the values written by the previous step are seen.
        /// </summary>
        private static DataRow ERP_Invoice(long RowID_) => new ERP.Reports().SL_InvoiceH(RowID_).Rows[0];

        private static DataRow POS_Document(long RowID_) => new POS.Reports().WhDocH(RowID_).Rows[0];

        /// <summary>
        /// The invoices the tax server stand-in received, as they were sent, oldest first (the sample ERP
        /// and POS companies share a memory id, so a tax id can come from both).
        /// </summary>
        private static List<InvoiceDto> Received() => JArray.Parse(File.ReadAllText(Path.Combine(StandIns.TaxServerData, "packets.json")))
            .Select(r => JsonConvert.DeserializeObject<InvoiceDto>((string)r["Data"])).ToList();

        /// <summary>The revoke sent for a tax id: a header whose own serial is the invoice number.</summary>
        private static void Assert_Revoke_Sent(string Taxid_)
        {
            // Last takes the newest packet whose Irtaxid names the invoice, and throws if no
            // revoke was sent.
            InvoiceHeaderDto revoke = Received().Last(i => i.Header.Irtaxid == Taxid_).Header;
            Assert.Equal(3, revoke.Ins);
            // A tax id is 22 characters long (see the pattern below); characters 11 to 20,
            // counting from zero, must equal the revoke's Inno.
            Assert.Equal(revoke.Taxid.Substring(11, 10), revoke.Inno);
        }

        [Fact]
        public void ERP_Invoice_Is_Sent_Inquired_And_Revoked()
        {
            long id = StandIns.Copy_Invoice(PublicVariable.CnStringERP, "SL_InvoiceH", "SL_InvoiceD", "SL_InvoiceH_ID", 1);
            // @Value fills both columns, so the invoice date and the payment date are the same
            // day.
            StandIns.Update_Row(PublicVariable.CnStringERP, "UPDATE SL_InvoiceH SET TaxPayer_cdcd = @Value, TaxPayer_pdt = @Value WHERE RowID = @ID", id, "1402/05/12");

            Forms.ERP.FrmSendInvoices.New_SendInvoices(1).SendOneInvoice(ERP_Sale, id);
            // StandIns.Use cleared LastErr_, so an empty string means the send recorded no error.
            Assert.Equal("", PublicVariable.LastErr_);
            DataRow sent = ERP_Invoice(id);
            Assert.Equal(2, sent["TP_Fix_SendStatus_ID"]);
            // The tax id is the memory id A1B2C3, then 15 hex characters and a final digit; Inno
            // is 10 hex characters.
            Assert.Matches("^A1B2C3[0-9A-F]{15}[0-9]$", (string)sent["TaxPayer_taxid"]);
            Assert.Matches("^[0-9A-F]{10}$", (string)sent["TaxPayer_Inno"]);
            Assert.NotEqual("", sent["TaxPayer_ReferenceId"]);
            // Dates go as days since 1970-01-01: 1402/05/12 is 2023-08-03, day 19572.
            InvoiceDto invoice = Received().Last(i => i.Header.Taxid == (string)sent["TaxPayer_taxid"]);
            Assert.Equal(new int?[] { 19572, 19572 }, new[] { invoice.Header.Cdcd, invoice.Payments[0].Pdt });

            Forms.ERP.FrmSendInvoices.New_SendInvoices(1).InquiryOneInvoicByReferenceId(ERP_Sale, id);
            Assert.Equal(3, ERP_Invoice(id)["TP_Fix_SendStatus_ID"]);

            Forms.ERP.FrmSendInvoices.New_SendInvoices(1).RevokeOneInvoice(ERP_Sale, id);
            DataRow revoked = ERP_Invoice(id);
            Assert.Equal(true, revoked["TaxPayer_IsRevoked"]);
            // The revoke gets its own reference id, and an inquiry after it leaves the status at
            // 3.
            Assert.NotEqual(sent["TaxPayer_ReferenceId"], revoked["TaxPayer_ReferenceId"]);
            Assert_Revoke_Sent((string)sent["TaxPayer_taxid"]);
            Forms.ERP.FrmSendInvoices.New_SendInvoices(1).InquiryOneInvoicByReferenceId(ERP_Sale, id);
            Assert.Equal(3, ERP_Invoice(id)["TP_Fix_SendStatus_ID"]);

            // A fresh object is used, so ErrDesc holds only this second revoke's message, compared
            // together with its trailing newline.
            var again = Forms.ERP.FrmSendInvoices.New_SendInvoices(1);
            again.RevokeOneInvoice(ERP_Sale, id);
            Assert.Equal("قبلاً باطل شده است\n", again.ErrDesc);
        }

        [Fact]
        public void ERP_Type_1_Invoice_Without_Buyer_Economic_Number_Fails_On_Inquiry()
        {
            long id = StandIns.Copy_Invoice(PublicVariable.CnStringERP, "SL_InvoiceH", "SL_InvoiceD", "SL_InvoiceH_ID", 2);

            Forms.ERP.FrmSendInvoices.New_SendInvoices(1).SendOneInvoice(ERP_Sale, id);
            // The send still sets status 2; it is the inquiry that moves it to 4.
            Assert.Equal(2, ERP_Invoice(id)["TP_Fix_SendStatus_ID"]);
            Forms.ERP.FrmSendInvoices.New_SendInvoices(1).InquiryOneInvoicByReferenceId(ERP_Sale, id);
            Assert.Equal(4, ERP_Invoice(id)["TP_Fix_SendStatus_ID"]);
        }

        [Fact]
        public void Missing_Key_File_Leaves_The_Reason_And_The_Invoice_Unchanged()
        {
            var si = Forms.ERP.FrmSendInvoices.New_SendInvoices(1);
            // Sample invoice 3 itself is used, not a copy, because the send must fail before
            // writing anything to it.
            si.s_pemFilePath = "stubs/TaxServer/taxpayer/missing.pem";
            si.SendOneInvoice(ERP_Sale, 3);

            Assert.Contains("missing.pem", PublicVariable.LastErr_);
            Assert.Equal(DBNull.Value, ERP_Invoice(3)["TaxPayer_taxid"]);
            Assert.Equal(DBNull.Value, ERP_Invoice(3)["TP_Fix_SendStatus_ID"]);
        }

        [Fact]
        public void Key_Read_From_Its_Text_Signs_As_Well()
        {
            long id = StandIns.Copy_Invoice(PublicVariable.CnStringPOS, "WhDocH", "WhDocD", "WhDocH_ID", 1);
            var si = Forms.POS.FrmSendInvoices.New_SendInvoices(1);
            // Mode 1 with an empty file path; the send must still succeed, and the inquiry must
            // reach status 3.
            si.PrivateKeyReadingMode = 1;
            si.s_pemFilePath = "";

            si.SendOneInvoice(POS_Sale, id);
            Assert.Equal("", PublicVariable.LastErr_);
            Forms.POS.FrmSendInvoices.New_SendInvoices(1).InquiryOneInvoicByReferenceId(POS_Sale, id);
            Assert.Equal(3, POS_Document(id)["TP_Fix_SendStatus_ID"]);
        }

        [Fact]
        public void POS_Document_Is_Sent_Inquired_And_Revoked()
        {
            long id = StandIns.Copy_Invoice(PublicVariable.CnStringPOS, "WhDocH", "WhDocD", "WhDocH_ID", 1);
            // The optional settlement, payment and flight fields left empty; a payment date.
            StandIns.Update_Row(PublicVariable.CnStringPOS, "UPDATE WhDocH SET TP_Fix_ft_ID = NULL, TP_Fix_setm_ID = NULL, TP_Fix_pmt_ID = NULL, TaxPayer_pv = NULL, TaxPayer_pdt = @Value WHERE RowID = @ID", id, "1402/05/12");

            Forms.POS.FrmSendInvoices.New_SendInvoices(1).SendOneInvoice(POS_Sale, id);
            Assert.Equal("", PublicVariable.LastErr_);
            DataRow sent = POS_Document(id);
            Assert.Equal(2, sent["TP_Fix_SendStatus_ID"]);
            Assert.Matches("^A1B2C3[0-9A-F]{15}[0-9]$", (string)sent["TaxPayer_taxid"]);
            // The send writes the bill total back to the header.
            Assert.Equal(4905m, sent["TaxPayer_tbill"]);
            // Only the payment date is checked here, as day 19572.
            Assert.Equal(19572, Received().Last(i => i.Header.Taxid == (string)sent["TaxPayer_taxid"]).Payments[0].Pdt);

            Forms.POS.FrmSendInvoices.New_SendInvoices(1).InquiryOneInvoicByReferenceId(POS_Sale, id);
            Assert.Equal(3, POS_Document(id)["TP_Fix_SendStatus_ID"]);

            Forms.POS.FrmSendInvoices.New_SendInvoices(1).RevokeOneInvoice(POS_Sale, id);
            // Unlike the ERP test, the POS revoke is also checked for an empty LastErr_.
            Assert.Equal("", PublicVariable.LastErr_);
            Assert.Equal(true, POS_Document(id)["TaxPayer_IsRevoked"]);
            Assert_Revoke_Sent((string)sent["TaxPayer_taxid"]);
            Forms.POS.FrmSendInvoices.New_SendInvoices(1).InquiryOneInvoicByReferenceId(POS_Sale, id);
            Assert.Equal(3, POS_Document(id)["TP_Fix_SendStatus_ID"]);
        }

        [Fact]
        public void POS_Type_1_Document_Without_Buyer_Economic_Number_Fails_On_Inquiry()
        {
            long id = StandIns.Copy_Invoice(PublicVariable.CnStringPOS, "WhDocH", "WhDocD", "WhDocH_ID", 2);

            Forms.POS.FrmSendInvoices.New_SendInvoices(1).SendOneInvoice(POS_Sale, id);
            Forms.POS.FrmSendInvoices.New_SendInvoices(1).InquiryOneInvoicByReferenceId(POS_Sale, id);
            Assert.Equal(4, POS_Document(id)["TP_Fix_SendStatus_ID"]);
        }

        [Fact]
        public void SendInvoiceToTax_Fills_The_Shared_Header_From_An_ERP_Invoice()
        {
            // Fills static state in TaxCollectData.Sample.Fendebex.PublicVariables, which is read
            // below. Each call overwrites the header, so the return call's Ins replaces the
            // sale's.
            new ___SendInvoiceToTax().SendOneInvoice(1, ___SendInvoiceToTax.InvoiceType.فاکتور_فروش);

            var h = TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_;
            Assert.Equal("A1B2C3", TaxCollectData.Sample.Fendebex.PublicVariables.MemoryID);
            Assert.Equal("10101234567", h.Tins);
            // Tvam and Todam are both 405, and Tbill is 4905, the same total the POS sample
            // document gets.
            Assert.Equal(new[] { 5000m, 405m, 405m, 4905m }, new[] { h.Tprdis, h.Tvam, h.Todam, h.Tbill });
            Assert.Equal(new[] { 1, 1 }, new[] { h.Inty, h.Ins });

            // A sales return goes with the subject "return from sale".
            new ___SendInvoiceToTax().SendOneInvoice(1, ___SendInvoiceToTax.InvoiceType.فاکتور_برگشت_از_فروش);
            Assert.Equal(4, TaxCollectData.Sample.Fendebex.PublicVariables.TaxInvoiceHeader_.Ins);
        }
    }
}
