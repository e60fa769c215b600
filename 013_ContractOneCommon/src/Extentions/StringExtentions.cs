using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ContractOne.Common.Extentions
{
    /// <summary>
    /// Metodos extensivos para string;
    /// </summary>
    public static class StringExtentions
    {
        /// <summary>
        /// Monta o ZIP de uma string
        /// </summary>
        /// <param name="str">String para ser compactada </param>
        public static byte[] ZipStr(this string str)
		{
			using (var output = new MemoryStream())
			{
				// Raw deflate with no gzip header, so the bytes only round-trip through UnZipStr
				// or another raw-deflate reader.
				using (var gzip = new DeflateStream(output, CompressionMode.Compress))
				{
					// UTF-8 here must match the encoding used in UnZipStr.
					using (var writer = new StreamWriter(gzip, Encoding.UTF8))
					{
						writer.Write(str);
					}
				}

				// ToArray is read only after the writer and deflate stream are disposed, because
				// disposing flushes the final compressed block; reading inside the inner usings
				// would return truncated data.
				return output.ToArray();
			}
		}

        /// <summary>
        /// Desmonta o Zip de uma string 
        /// </summary>
        /// <param name="input">Bytearray que sera transformado em string </param>
        public static string UnZipStr(this byte[] input)
		{
			using (var inputStream = new MemoryStream(input))
			using (var gzip = new DeflateStream(inputStream, CompressionMode.Decompress))
			using (var reader = new StreamReader(gzip, Encoding.UTF8))
			{
				// Input that is not a deflate stream throws when read.
				return reader.ReadToEnd();
			}
		}

        /// <summary>
        /// Faz a formatação de uma string, com os parametros informados 
        /// </summary>
        /// <param name="message">Mensagem a ser formatada </param>
        /// <param name="parametes">Parametros a serem substituidos </param>
        public static string Fmt(this string message, params object[] parametes)
        {
            // Placeholders beyond the supplied parameters throw FormatException.
            return string.Format(message, parametes);
        }

        /// <summary>
        /// Obtem o texto com limite a direita.
        /// </summary>
        /// <param name="pText">Texto.</param>
        /// <param name="pMax">Taamnho Maximo.</param>        
        public static string MaxLengthRight(this string pText, int pMax)
        {
            if (string.IsNullOrEmpty(pText))
                return string.Empty;

            // Keeps the last pMax characters, e.g. "ABCDEF" with 4 gives "CDEF".
            return pText.Length > pMax ? pText.Substring(pText.Length - pMax) : pText;
        }

        /// <summary>
        /// Obtem o texto após um caractere ou String.EMpty
        /// </summary>
        /// <param name="pText">Texto de origem.</param>
        /// <param name="pCharacter">caractere para procurar.</param>        
        public static string AfterOrEmpty(this string pText, string pCharacter)
        {
            int indexOf = pText.IndexOf(pCharacter, StringComparison.Ordinal);
            // Skips only one character after the match, so a multi-character separator leaves its
            // tail in the result, e.g. "a::b" with "::" gives ":b".
            return indexOf > -1 ? pText.Substring(indexOf + 1) : string.Empty;
        }

        /// <summary>
        /// Obtem o texto antes de um caractere ou String.Empty.
        /// </summary>
        /// <param name="pText">Texto de origem.</param>
        /// <param name="pCharacter">caractere para procurar.</param> 
        public static string BeforeOrEmpty(this string pText, string pCharacter)
        {
            int indexOf = pText.IndexOf(pCharacter, StringComparison.Ordinal);
            // A null source throws; a missing separator gives an empty string rather than the
            // whole text.
            return indexOf > -1 ? pText.Substring(0, indexOf) : string.Empty;
        }

        /// <summary>
        /// Faz a conversão de um decimal para string.
        /// </summary>
        /// <param name="pValue">Valor decimal.</param>
        /// <param name="pDecimalPlaces">Quantidade de casas decimais</param>
        /// <param name="cultureInfo">Cultura para formatação númerica</param>
        public static string ParseToString(this decimal pValue, int pDecimalPlaces, string cultureInfo = "en-US")
        {
            // The format is built as "f" plus the places, e.g. 2 gives "f2", so 1234.5 renders as
            // "1234.50" under en-US.
            return pValue.ToString(("f" + pDecimalPlaces.ToString(CultureInfo.InvariantCulture)),
                                         CultureInfo.CreateSpecificCulture(cultureInfo));
        }

        /// <summary>
        /// Faz a conversão de um decimal para string.
        /// </summary>
        /// <param name="pValue">Valor decimal.</param>
        /// <param name="min">Casa mínima de formatação</param>
        /// <param name="max">Casa máxima de formatação</param>
        /// <param name="cultureInfo">Cultura para formatação númerica</param>
        public static string ParseToString(this decimal pValue, int min, int max, string cultureInfo = "en-US")
        {
            // At least min places are shown, and up to max when the value has them.
            return pValue.ToString("0." + new string('0', min) + new string('#', Math.Max(0, max - min)),
                                         CultureInfo.CreateSpecificCulture(cultureInfo));
        }

        /// <summary>
        /// Faz a conversão de um inteiro para string.
        /// </summary>
        /// <param name="pValue">Valor inteiro.</param>
        /// <param name="format">Formatação</param>
        public static string ParseToString(this int pValue, string format = null)
        {
            return pValue.ToString(format);
        }

        /// <summary>
        /// Faz a conversão de um inteiro para string.
        /// </summary>
        /// <param name="pValue">Valor inteiro.</param>
        /// <param name="format">Formatação</param>
        public static string ParseToString(this short pValue, string format = null)
        {
            return pValue.ToString(format);
        }

        /// <summary>
        /// Faz a conversão de um inteiro para string.
        /// </summary>
        /// <param name="pValue">Valor inteiro.</param>
        /// <param name="format">Formatação</param>
        public static string ParseToString(this long pValue, string format = null)
        {
            return pValue.ToString(format);
        }

        /// <summary>
        /// Retira os quase todos os caracteres especiais.
        /// </summary>
        /// <param name="pValue">Campo de origem.</param>
        public static string NoSimbols(this string pValue)
        {
            // Each character of the set is removed on its own, not the set as a whole.
            return string.IsNullOrEmpty(pValue) ? pValue : pValue.RemoveCharacter("_-.,/\\(){}[]”-%$&-.;:ºª", "");
        }

        /// <summary>
        /// Retira os espaços de um campo.
        /// </summary>
        /// <param name="pValue">Campo de origem.</param>
        public static string NoSpaces(this string pValue)
        {
            return string.IsNullOrEmpty(pValue) ? pValue : pValue.RemoveCharacter(" ", "");
        }

        /// <summary>
        /// Retorna a hora no formato de 24 horas.
        /// </summary>
        /// <param name="pValue">Campo de origem.</param>
        public static string ToHourString(this short pValue)
        {
            // pValue holds the time as HHMM, the way the ERP stores a time.
            return DateTime.Today.AddHours(pValue / 100).AddMinutes(pValue % 100).ToString("HH:mm:ss");
        }

        /// <summary>
        /// Faz a subtring sem causar exceção
        /// </summary>
        /// <param name="pValue">Valor para ser obtido a substring.</param>
        /// <param name="startIndex">posição inicial.</param>
        /// <param name="lenght">tamanho.</param>
        public static string SubstringOrEmpty(this string pValue, int startIndex, int lenght)
        {
            if (string.IsNullOrEmpty(pValue)) return string.Empty;
            // A start or length outside the text returns empty, e.g. "ABC" with 1 and 3 gives
            // empty because 4 exceeds 3.
            return (startIndex + lenght) > pValue.Length ? string.Empty : pValue.Substring(startIndex, lenght);
        }


        /// <summary>
        /// Faz a subtring sem causar exceção
        /// </summary>
        /// <param name="pValue">Valor para ser obtido a substring.</param>
        /// <param name="startIndex">posição inicial.</param>
        public static string SubstringOrEmpty(this string pValue, int startIndex)
        {
            if (string.IsNullOrEmpty(pValue)) return string.Empty;
            // A start equal to the length returns empty through Substring.
            return (startIndex) > pValue.Length ? string.Empty : pValue.Substring(startIndex);
        }

        /// <summary>
        /// Formata um número do SAP com Expressão Regular
        /// </summary>
        /// <param name="number">número dentro do SAP</param>
        /// <param name="patterns">Padrão da expressão regular</param>
        /// <param name="format">Formato da expressão regular</param>
        public static string FormatNumberRex(this string number, string patterns, string format)
        {
            if (string.IsNullOrWhiteSpace(number))
                number = string.Empty;

            // Symbols, accents and spaces are removed before the pattern runs, so patterns must
            // target the stripped text.
            string noSpaces = number.NoSimbols().NoAccents().NoSpaces();

            return Regex.Replace(noSpaces, patterns, format);
        }

        public static decimal ParseDecimalXml(this string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                number = "0";

            // Always parsed with a dot decimal separator; blank input becomes zero and other bad
            // text throws.
            return Convert.ToDecimal(number, CultureInfo.GetCultureInfo("en-US"));
        }

        /// <summary>
        /// Converte a string para uma data no formato XML.
        /// </summary>
        public static DateTime ParseToDateTimeXml(this string dateTime, DateTime dateDefault)
        {
            if (string.IsNullOrWhiteSpace(dateTime))
                return dateDefault;

            // A value not in exact yyyy-MM-dd form falls back to the default instead of throwing.
            if (!DateTime.TryParseExact(dateTime, "yyyy-MM-dd", new DateTimeFormatInfo(), DateTimeStyles.AssumeLocal, out DateTime dateResult))
                return dateDefault;

            return dateResult;
        }

        public static DateTime? ParseToDateTimeNullableXml(this string dateTime)
        {
            if (string.IsNullOrWhiteSpace(dateTime))
                return null;
            DateTime dateResult;
            // Blank input or an unparseable value gives null.
            return DateTime.TryParseExact(dateTime, "yyyy-MM-dd", new DateTimeFormatInfo(), DateTimeStyles.AssumeLocal, out dateResult) ? dateResult : (DateTime?)null;
        }


        /// <summary>
        /// Remove o prefixo de namespace "n0:" de um XML
        /// </summary>
        /// <param name="xmlString">XML</param>
        public static string RemoverNameSpaces(this string xmlString)
        {
            return xmlString.Replace("n0:", "");
        }

        /// <summary>
        /// Obtém null se a string estiver vazia
        /// </summary>
        /// <param name="pValue">Valor da string que pode estar em branco.</param>        
        public static string GetNullIfIsEmpty(this string pValue)
        {
            // Whitespace-only text counts as empty and becomes null.
            return string.IsNullOrWhiteSpace(pValue) ? null : pValue;
        }

        /// <summary>
        /// Obtém string vazia se a string for nula ou estiver em branco
        /// </summary>
        /// <param name="pValue">Valor da string que pode estar em branco.</param>        
        public static string GetEmptyIfNull(this string pValue)
        {
            // Whitespace-only text becomes empty too.
            return string.IsNullOrWhiteSpace(pValue) ? string.Empty : pValue;
        }

        /// <summary>
        /// Mantém apenas os dígitos de uma string 
        /// </summary>
        /// <param name="pValue">Valor de onde removerar os demais caracteres.</param>        
        public static string OnlyNumbers(this string pValue)
        {
            var regEx = new Regex(@"[^\d]");
            // Null input throws.
            return regEx.Replace(pValue, "");
        }

        /// <summary>
        /// Insere espaços entre palavras escritas em CamelCased 
        /// </summary>
        /// <param name="pValue">Valor que quer inserir espaços de palavras Camel Cased</param>        
        public static string InsertSpaceCamelCasedText(this string pValue)
        {
            // Every capital gets a leading space, so "ContractId" gives "Contract Id" and "ID"
            // gives "I D".
            return Regex.Replace(pValue, @"([A-Z])", " $1").Trim();
        }

        /// <summary>
        /// Mantém apenas caracteres numéricos e letras de uma string, mantendo espaços
        /// </summary>
        /// <param name="pValue">Valor de onde removerar os caracteres.</param>        
        public static string OnlyAlphaNumerics(this string pValue)
        {
            if (string.IsNullOrEmpty(pValue))
                return string.Empty;

            // Also drops an "s" following a quote, so "it's" loses both the quote and the s.
            var regEx = new Regex("(?:[^a-z0-9 ]|(?<=['\"])s)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            return regEx.Replace(pValue, string.Empty);
        }

        /// <summary>
        /// Removendo acentuação de alfabeto em língua portuguesa de uma string
        /// </summary>
        /// <param name="pValue">Valor contendo acentos para ser inserido.</param>        
        public static string RemoverAcentos(this string pValue)
        {
            if (string.IsNullOrWhiteSpace(pValue))
                return pValue;

            pValue = Regex.Replace(pValue, "[ÁÀÂÃÄ]", "A");
            pValue = Regex.Replace(pValue, "[ÉÈÊË]", "E");
            pValue = Regex.Replace(pValue, "[ÍÌÎÏ]", "I");
            pValue = Regex.Replace(pValue, "[ÓÒÔÕÖ]", "O");
            pValue = Regex.Replace(pValue, "[ÚÙÛÜ]", "U");
            pValue = Regex.Replace(pValue, "[Ç]", "C");

            pValue = Regex.Replace(pValue, "[áàâãä]", "a");
            pValue = Regex.Replace(pValue, "[éèêë]", "e");
            pValue = Regex.Replace(pValue, "[íìîï]", "i");
            pValue = Regex.Replace(pValue, "[óòôõö]", "o");
            pValue = Regex.Replace(pValue, "[úùûü]", "u");
            pValue = Regex.Replace(pValue, "[ç]", "c");

            return pValue;
        }

        /// <summary>
        /// Substituir "Enter" por "pipe"(|)
        /// </summary>
        public static string NewLineToPipe(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return str;

            // Environment.NewLine is replaced first so a CRLF pair yields one pipe rather than
            // two.
            var lines = new[] { Environment.NewLine, "\r", "\n" };

            foreach (var value in lines)
            {
                str = str.Replace(value, "|");
            }

            return str;
        }

        /// <summary>
        /// Remover caracter ordinal.
        /// </summary>
        /// <param name="str">Texto de onde remover os caracteres ordinais</param>
        public static string RemoveOrdinalChar(this string str)
        {
            if (string.IsNullOrEmpty(str))
                return str;
            // Ordinal marks become spaces, not empty, so words stay separated.
            return str.RemoveCharacter("ª", " ").RemoveCharacter("º", " ");
        }

        /// <summary>
        /// Remover Formatação de campos.
        /// </summary>
        /// <param name="texto">Campo para remoção da formatação</param>
        public static string RemoverFormatacao(this string texto)
        {
            // Same set as NoSimbols minus the underscore.
            return string.IsNullOrEmpty(texto) ? texto : texto.RemoveCharacter("-.,/\\(){}[]”-%$&-.;:ºª", "");
        }

        /// <summary>
        /// Obtem o texto até um número de caracteres ou adiciona as reticências        
        /// </summary>
        /// <param name="text">Texto para informar o máximo.</param>
        /// <param name="pMax">Número máximo de caracteres..</param>        
        public static string MaxLengthSuspensionPoints(this string text, int pMax)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            // The ellipsis is added after the cut, so the result can be up to pMax + 3 characters
            // long.
            return text.Length > pMax ? text.Substring(0, pMax) + "..." : text;
        }

        /// <summary>
        /// Obtem o caractere na posição informada, se a posição for menor ou igual a length
        /// </summary>
        /// <param name="text">Texto para informar o máximo.</param>
        /// <param name="postion">Posição desejada..</param>        
        public static string ObterPosicaoOuPadrao(this string text, int postion, string valorDefault)
        {
            if (string.IsNullOrEmpty(text) || postion > text.Length)
                return valorDefault;

            // The position is 1-based; position 0 or below throws.
            return text[postion - 1].ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Remove os espaços das extremidades do texto, se não for nulo
        /// </summary>
        /// <param name="text">Texto a ser tratado.</param>
        public static string SafeTrim(this string text)
        {
            return text?.Trim();
        }

        /// <summary>
        /// Obtém texto com zeros a esquerda 
        /// </summary>
        /// <param name="texto">Texto para preencher com zero a esquerda</param>
        /// <param name="tamanhoMaximo"> Número máximo de digitos para tamanho do campo</param>        
        public static string ComZerosAEsquerda(this string texto, int tamanhoMaximo)
        {
            // Text longer than the size is left as is, not cut; null or empty gives all zeros.
            return !string.IsNullOrEmpty(texto) ? texto.PadLeft(tamanhoMaximo, '0') : new string('0', tamanhoMaximo);
        }

        /// <summary>
        /// Retorna o objeto em String e se nulo retorna empty
        /// </summary>
        /// <param name="pValue"> Objeto para retornar a string</param>        
        public static string EmptyIfNull(this object pValue)
        {
            return pValue?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Retorna os caracteres da string em bytes
        /// </summary>
        /// <param name="str"> Objeto para retornar em bytes</param>        
        public static byte[] ObterBytes(this string str)
        {
            // Copies the in-memory UTF-16 units, two bytes per char, with no encoding step;
            // ObterString reverses it.
            var bytes = new byte[str.Length * sizeof(char)];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Retorna a string formada pelos bytes informados
        /// </summary>
        /// <param name="bytes"> Array de bytes</param>   
        public static string ObterString(byte[] bytes)
        {
            // An odd trailing byte is dropped from the char count, and the copy then overruns the
            // buffer.
            var chars = new char[bytes.Length / sizeof(char)];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }

        /// <summary>
        /// Encode a string for xml.
        /// </summary>  
        /// <param name="value"> Valor a ser formatado</param>   
        public static string EncodeXml(this string value)
        {
            // The ampersand is replaced first so the entities added later are not escaped again.
            return value.GetEmptyIfNull().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// Verifica se uma string contém apenas números e letras.
        /// </summary>  
        public static bool EhSomenteLetrasENumeros(this string str)
        {
            // Empty text does not match, so it returns false.
            return Regex.IsMatch(str, @"^[a-zA-Z0-9]+$");
        }

        /// <summary>
        /// Método para remover a tag Html da String
        /// </summary> 
        /// <param name="str"> String formatada em HTML </param>
        public static string RemoverTagHtml(this string str)
        {
            if (str == null)
                return null;

            var strTags = "<br>,<BR>,<B>,<b>,</b>,</B>,<i>,</i>,<I>,</I>";
            var resultado = str;

            var listaDeStrTags = strTags.Split(',');

            foreach (var strTag in listaDeStrTags)
            {
                // Each tag is removed in upper and lower case, so mixed case such as "<Br>"
                // remains.
                resultado = resultado.Replace(strTag.ToUpper(), "");
                resultado = resultado.Replace(strTag.ToLower(), "");
            }

            return resultado;
        }

        /// <summary>
        /// Método para remover informações de uma string usando um texto como índice
        /// </summary> 
        /// <param name="valor"> String a ser removida a informação </param>
        /// <param name="textoDoIndice"> Texto do índice para remover ele e informações subsequentes </param>
        public static string SubStringInicioAte(this string valor, string textoDoIndice)
        {
            var indexOfIndice = valor?.IndexOf(textoDoIndice) ?? -1;

            // Text without the marker is returned untouched and untrimmed; when found, the marker
            // and everything after it are cut.
            return indexOfIndice == -1 ? valor : SubStringInicioAte(valor, indexOfIndice);
        }

        /// <summary>
        /// Método para remover informações de uma string usando um texto como índice
        /// </summary> 
        /// <param name="valor"> String a ser removida a informação </param>
        /// <param name="indiceFinal"> Posição do Índice para remover ele e informações subsequentes </param>
        public static string SubStringInicioAte(this string valor, int indiceFinal)
        {
            if (string.IsNullOrWhiteSpace(valor))
                return string.Empty;

            if (indiceFinal == -1)
            {
                return valor;
            }

            // Only this path trims the result.
            return valor.Substring(0, indiceFinal).Trim();
        }

        /// <summary>
        /// Método para remover informações de uma string usando um texto como índice
        /// </summary> 
        /// <param name="valor"> String a ser removida a informação </param>
        /// <param name="textoDoIndice"> Texto do índice para remover ele e informações subsequentes </param>
        public static string SubStringAteFinal(this string valor, string textoDoIndice)
        {
            var indexOfIndice = valor?.IndexOf(textoDoIndice) ?? -1;

            // Keeps the marker itself and everything after it.
            return indexOfIndice == -1 ? valor : SubStringAteFinal(valor, indexOfIndice);
        }

        /// <summary>
        /// Método para remover informações de uma string usando um índice como posicionador
        /// </summary> 
        /// <param name="valor"> String a ser removida a informação </param>
        /// <param name="indexOfDia"> Índice para remover informações</param>
        public static string SubStringAteFinal(this string valor, int indexOfDia)
        {
            if (string.IsNullOrWhiteSpace(valor))
                return string.Empty;

            return valor.Substring(indexOfDia, valor.Length - indexOfDia).Trim();
        }

        /// <summary>
        /// Método para verificar se uma string possui RegEx
        /// </summary> 
        /// <param name="valor"> String a ser verificada </param>
        public static bool EhUmRegex(this string valor)
        {
            var regexChar = new[] { '\\', '/', '[', ']', '{', '}', '?', '+', '*' };

            if (string.IsNullOrWhiteSpace(valor))
                return false;

            // A single regex character is enough, so ordinary paths with a slash also count.
            var count = valor.Count(t => regexChar.Contains(t));

            return count > 0;
        }

        /// <summary>
        /// Obtém o valor de uma string em bytes
        /// </summary>
        /// <param name="conteudo"> String a ser pegue os bytes.</param>
        public static byte[] GetBytes(this String conteudo)
        {
            return Encoding.UTF8.GetBytes(conteudo);
        }

        /// <summary>
        /// Faz a conversão de uma string para uma data apartir de uma string
        /// </summary>
        /// <param name="dataString"> String a ser converter para data</param>     
        public static DateTime ConverteStringParaData(this string dataString)
        {
            // All-zero dates map to DateTime.MinValue; other bad values throw.
            return (string.IsNullOrWhiteSpace(dataString) || dataString.Equals("00000000")) ? DateTime.MinValue : DateTime.ParseExact(dataString, "ddMMyyyy", CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Faz a conversão de uma string para uma data apartir de uma string
        /// </summary>
        /// <param name="dataString"> String a ser converter para data</param>
        /// <param name="format"> String de formatação</param>    
        public static DateTime ConverteStringParaData(this string dataString, string format)
        {
            // Also treats the six-zero form as empty, to cover short formats.
            return (string.IsNullOrWhiteSpace(dataString) || dataString.Equals("00000000") || dataString.Equals("000000")) ? DateTime.MinValue : DateTime.ParseExact(dataString, format, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Método para obter a exceção mais interna de uma exceção
        /// </summary>     
        /// <param name="ex">Exceção a ser verificada</param> 
        public static Exception GetFirstException(this Exception ex)
        {
            var parentEx = ex;

            // Walks down to the deepest inner exception; a null ex throws.
            while (parentEx.InnerException != null)
                parentEx = parentEx.InnerException;

            return parentEx;
        }
    }
}
