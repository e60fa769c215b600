/*
 * Common operations for a signature provider. It sends an archive with its signers and an optional
 * document attach, reads envelope status, downloads a document as a MemoryStream, and makes a test
 * call from a given date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Settings.SignProviders.Repositories
{
    public interface ISignProviderIntegrationRepository
    {
        SignProviderMap SendDocument(SignProvider signProvider, List<SignProviderSigner> signers, Archive archive, int docId, ContractDocumentAttach contractDocumentAttachc = null);
        string GetEnvelopeStatus(SignProvider signProvider, string envelopeId);
        MemoryStream GetDocument(SignProvider signProvider, string envelopeId, int docId, string documentKey = "");
        void TestCall(SignProvider signProvider, DateTime fromDate);
    }
}
