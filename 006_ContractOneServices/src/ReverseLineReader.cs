using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ContractOne.Services
{
    /// <summary>
    /// Yields the lines of a text file from the last to the first, reading the file backwards in
    /// blocks; the file stays shared with the service that is writing it.
    /// </summary>
    public class ReverseLineReader : IEnumerable<string>
    {
        private const int TamanhoDoBloco = 4096;
        private readonly string _nomeDoArquivo;
        private readonly Encoding _encoding;

        public ReverseLineReader(string nomeDoArquivo, Encoding encoding)
        {
            _nomeDoArquivo = nomeDoArquivo;
            _encoding = encoding;
        }

        public IEnumerator<string> GetEnumerator()
        {
            using var stream = new FileStream(_nomeDoArquivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            var bytesDaLinha = new List<byte>();
            var posicao = stream.Length;
            var bloco = new byte[TamanhoDoBloco];
            var primeiroByte = true;
            while (posicao > 0)
            {
                var tamanho = (int)System.Math.Min(TamanhoDoBloco, posicao);
                posicao -= tamanho;
                stream.Position = posicao;
                stream.Read(bloco, 0, tamanho);
                for (var i = tamanho - 1; i >= 0; i--)
                {
                    var b = bloco[i];
                    // A line break ending the file does not make an empty last line.
                    if (b == (byte)'\n' && !primeiroByte)
                    {
                        yield return ObterLinha(bytesDaLinha);
                        bytesDaLinha.Clear();
                    }
                    else if (b != (byte)'\n')
                    {
                        bytesDaLinha.Add(b);
                    }
                    primeiroByte = false;
                }
            }
            if (bytesDaLinha.Count > 0) yield return ObterLinha(bytesDaLinha);
        }

        private string ObterLinha(List<byte> bytesInvertidos)
        {
            var bytes = bytesInvertidos.ToArray();
            System.Array.Reverse(bytes);
            return _encoding.GetString(bytes).TrimEnd('\r').TrimStart('\uFEFF');
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
