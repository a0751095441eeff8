// Stand-in for the tax organisation's client library (stubs/TaxCollectData): the settings and the
// invoice, packet and inquiry objects that BriveTra's TaxOperations fill and read.
using System.Collections.Generic;
using System.IO;
using TaxCollectData.Library.Enums;

namespace TaxCollectData.Library.Enums
{
    public enum ClientType
    {
        SELF_TSP
    }
}

namespace TaxCollectData.Library.Dto.Properties
{
    public class NormalProperties
    {
        public ClientType ClientType { get; }
        public string TspId { get; }

        public NormalProperties(ClientType clientType, string tspId)
        {
            ClientType = clientType;
            TspId = tspId;
        }
    }
}

namespace TaxCollectData.Library.Dto.Config
{
    /// <summary>The private key that signs every request, as PEM (PKCS#8) text.</summary>
    public class SignatoryConfig
    {
        public string PrivateKey { get; protected set; }
        public string Certificate { get; }

        public SignatoryConfig(string privateKey, string certificate = null)
        {
            PrivateKey = privateKey;
            Certificate = certificate;
        }
    }

    /// <summary>The private key read from a PEM (PKCS#8) file; a file that can't be read throws here.</summary>
    public class Pkcs8SignatoryConfig : SignatoryConfig
    {
        public Pkcs8SignatoryConfig(string pemFilePath) : base(File.ReadAllText(pemFilePath))
        {
        }
    }

    /// <summary>Encryption of the packets; the stand-in server takes them unencrypted.</summary>
    public class EncryptionConfig
    {
    }
}

namespace TaxCollectData.Library.Dto.Content
{
    public class InvoiceDto
    {
        public InvoiceHeaderDto Header { get; set; }
        public List<InvoiceBodyDto> Body { get; set; }
        public List<PaymentDto> Payments { get; set; }
    }

    public class InvoiceHeaderDto
    {
        public string Taxid { get; set; }
        public string Irtaxid { get; set; }
        public long? Indatim { get; set; }
        public int? Inty { get; set; }
        public string Inno { get; set; }
        public int? Ins { get; set; }
        public int? Inp { get; set; }
        public string Tins { get; set; }
        public string Tinb { get; set; }
        public int? Tob { get; set; }
        public string Sbc { get; set; }
        public string Bid { get; set; }
        public string Bpc { get; set; }
        public string Bbc { get; set; }
        public string Bpn { get; set; }
        public int? Ft { get; set; }
        public string Scln { get; set; }
        public string Scc { get; set; }
        public string Crn { get; set; }
        public string Cdcn { get; set; }
        public int? Cdcd { get; set; }
        public string Billid { get; set; }
        public decimal? Tprdis { get; set; }
        public decimal? Tdis { get; set; }
        public decimal? Tadis { get; set; }
        public decimal? Tvam { get; set; }
        public decimal? Todam { get; set; }
        public decimal? Tbill { get; set; }
        public decimal? Tonw { get; set; }
        public decimal? Torv { get; set; }
        public decimal? Tocv { get; set; }
        public int? Setm { get; set; }
        public decimal? Cap { get; set; }
        public decimal? Insp { get; set; }
        public decimal? Tvop { get; set; }
        public decimal? Tax17 { get; set; }
    }

    public class InvoiceBodyDto
    {
        public string Sstid { get; set; }
        public string Sstt { get; set; }
        public decimal? Am { get; set; }
        public string Mu { get; set; }
        public decimal? Nw { get; set; }
        public decimal? Fee { get; set; }
        public decimal? Cfee { get; set; }
        public string Cut { get; set; }
        public decimal? Exr { get; set; }
        public decimal? Ssrv { get; set; }
        public decimal? Sscv { get; set; }
        public decimal? Prdis { get; set; }
        public decimal? Dis { get; set; }
        public decimal? Adis { get; set; }
        public decimal? Vra { get; set; }
        public decimal? Vam { get; set; }
        public string Odt { get; set; }
        public decimal? Odr { get; set; }
        public decimal? Odam { get; set; }
        public string Olt { get; set; }
        public decimal? Olr { get; set; }
        public decimal? Olam { get; set; }
        public decimal? Consfee { get; set; }
        public decimal? Spro { get; set; }
        public decimal? Bros { get; set; }
        public decimal? Tcpbs { get; set; }
        public decimal? Cop { get; set; }
        public decimal? Vop { get; set; }
        public string Bsrn { get; set; }
        public decimal? Tsstam { get; set; }
    }

    public class PaymentDto
    {
        public string Iinn { get; set; }
        public string Acn { get; set; }
        public string Trmn { get; set; }
        public int? Pmt { get; set; }
        public string Trn { get; set; }
        public string Pcn { get; set; }
        public string Pid { get; set; }
        public int? Pdt { get; set; }
        public long? Pv { get; set; }
    }

    /// <summary>What the server says of one packet: SUCCESS, FAILED (with the reasons) or IN_PROGRESS.</summary>
    public class InquiryResultModel
    {
        public string ReferenceNumber { get; set; }
        public string Uid { get; set; }
        public string Status { get; set; }
        public List<string> Errors { get; set; }
    }
}

namespace TaxCollectData.Library.Dto.Transfer
{
    /// <summary>One signed invoice as it travels to the server.</summary>
    public class Packet
    {
        public string Uid { get; set; }
        public string MemoryId { get; set; }
        public string Data { get; set; }
        public string Signature { get; set; }
    }

    public class PacketResponse
    {
        public string Uid { get; set; }
        public string ReferenceNumber { get; set; }
    }

    public class AsyncResponseModel
    {
        public List<PacketResponse> Result { get; set; }
    }

    public class HttpResponse<T>
    {
        public T Body { get; set; }
    }
}
