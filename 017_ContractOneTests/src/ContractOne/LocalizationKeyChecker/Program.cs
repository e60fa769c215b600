/*
 * Checks that each key used as a string-literal receiver of an `i18n` member call in C# source
 * resolves to exactly one non-blank value in each culture's resx file. `Scan` first loads the resx
 * files into case-insensitive maps. It then parses the source files with Roslyn, collecting
 * literal keys with their file:line origins. Keys and readable cultures go to `FindFailures`,
 * whose lookup delegate throws for absent or duplicated keys. `FindFailures` turns those
 * exceptions and blank values into classified failures, from which `Scan` builds a text report and
 * counts.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ContractOne.LocalizationKeyChecker;

internal static class TranslationVerifier
{
	/// <summary>
	/// Calls `translate` once per key and culture in key-major order, so 2 keys and 3 cultures make
	/// 6 calls, and failures come out already grouped by key. An exception never stops the loop:
	/// `KeyNotFoundException` becomes `Missing` and any other exception becomes `Error`.
	/// </summary>
	internal static List<Failure> FindFailures(IEnumerable<string> keys, IEnumerable<string> cultures, Func<string, string, string> translate)
	{
		List<Failure> failures = [];
		foreach (string key in keys)
		{
			foreach (string culture in cultures)
			{
				try
				{
					string value = translate(key, culture);
					if (string.IsNullOrWhiteSpace(value))
					{
						failures.Add(new(key, culture, "Tradução vazia ou somente com espaços.", FailureKind.Empty));
					}
				}
				catch (Exception exception)
				{
					failures.Add(new(key, culture, $"{exception.GetType().Name}: {exception.Message}",
						exception is KeyNotFoundException ? FailureKind.Missing : FailureKind.Error));
				}
			}
		}
		return failures;
	}

	internal enum FailureKind
	{
		Missing,
		Empty,
		Error
	}

	/// <summary>
	/// `Kind` falls back to `Error` when a caller omits it.
	/// </summary>
	internal sealed record Failure(string Key, string Culture, string Reason, FailureKind Kind = FailureKind.Error);
}

internal static class LocalizationScanner
{
	/// <summary>
	/// `LiteralCalls` includes literal receivers whose blank keys are never verified.
	/// </summary>
	internal sealed record ScanResult(string Report, TranslationVerifier.Failure[] Failures, string[] Errors,
		int KeyCount, int CultureCount, int LiteralCalls);

	internal static ScanResult Scan(string repositoryRoot)
	{
		string root = Path.GetFullPath(repositoryRoot);
		// A checkout of numbered part folders keeps the sources in the parts, not under src.
		string sourceRoot = Directory.Exists(Path.Combine(root, "src")) ? Path.Combine(root, "src") : root;
		string resourceDirectory = ResourceDirectory(root);
		string[] cultures = ["pt-BR", "en-US", "es-ES", "es-419", "fr-FR"];
		Dictionary<string, Dictionary<string, string[]>> resources = [];
		// Keys differing only in case merge here, keeping the first spelling seen.
		Dictionary<string, SortedSet<string>> origins = new(StringComparer.OrdinalIgnoreCase);
		List<string> errors = [];
		List<string> encodingFallbacks = [];
		int nonLiteralCalls = 0;
		int literalCalls = 0;
		// Source files are read as strict UTF-8; Windows-1252 is tried only after that decoder
		// rejects the whole file, and always with an explicit diagnostic.
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

		foreach (string culture in cultures)
		{
			string path = Path.Combine(resourceDirectory, $"message.{culture}.resx");
			try
			{
				XElement resourceRoot = XDocument.Load(path).Root ??
					throw new InvalidDataException("Recurso sem elemento raiz.");
				XElement[] data = [.. resourceRoot.Elements("data")];
				// Entries lacking a usable name are reported once per culture and left out of the
				// map.
				if (data.Any(e => string.IsNullOrWhiteSpace((string?)e.Attribute("name"))))
				{
					errors.Add($"[{culture}] Recurso contém entrada sem chave name válida.");
				}
				// Grouping keeps every value per case-insensitive name, so duplicates surface
				// later as an error instead of making `ToDictionary` throw; a missing value
				// element becomes "", which later counts as `Empty`.
				resources[culture] = data.Where(e => !string.IsNullOrWhiteSpace((string?)e.Attribute("name")))
					.GroupBy(e => (string)e.Attribute("name")!, StringComparer.OrdinalIgnoreCase)
					.ToDictionary(g => g.Key, g => g.Select(e => (string?)e.Element("value") ?? "").ToArray(), StringComparer.OrdinalIgnoreCase);
			}
			catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or XmlException)
			{
				// A culture that fails here gets no map entry, so it is skipped by verification
				// and reported as not verified.
				errors.Add($"[{culture}] Não foi possível ler {path}: {ex.Message}");
			}
		}

		foreach (string file in EnumerateSourceFiles(sourceRoot))
		{
			try
			{
				string text;
				try
				{
					text = File.ReadAllText(file, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false,
						throwOnInvalidBytes: true));
				}
				catch (DecoderFallbackException)
				{
					encodingFallbacks.Add("Fonte Windows-1252: " + Path.GetRelativePath(root, file));
					text = File.ReadAllText(file, Encoding.GetEncoding(1252));
				}
				// A text prefilter skips Roslyn parsing for most files.
				if (!MayContainTranslationCall(text))
				{
					continue;
				}
				SyntaxTree syntaxTree = CSharpSyntaxTree.ParseText(text);
				foreach (InvocationExpressionSyntax invocation in syntaxTree.GetRoot().DescendantNodes().OfType<InvocationExpressionSyntax>())
				{
					// Only the member name is matched, whatever the receiver's type or the
					// arguments.
					if (invocation.Expression is not MemberAccessExpressionSyntax access ||
					    access.Name.Identifier.ValueText != "i18n")
					{
						continue;
					}

					ExpressionSyntax receiver = access.Expression;
					// Parentheses are unwrapped, so ("Key").i18n() still counts as a literal call.
					while (receiver is ParenthesizedExpressionSyntax parenthesized)
					{
						receiver = parenthesized.Expression;
					}
					if (receiver is not LiteralExpressionSyntax literal || !literal.IsKind(SyntaxKind.StringLiteralExpression))
					{
						nonLiteralCalls++;
						continue;
					}

					literalCalls++;
					// `ValueText` is the unescaped value, so an escaped key compares equal to the
					// plain resx name.
					string key = literal.Token.ValueText;
					if (string.IsNullOrWhiteSpace(key))
					{
						continue;
					}
					FileLinePositionSpan position = syntaxTree.GetLineSpan(literal.Span);
					// Roslyn lines are zero-based; the report uses one-based lines.
					int line = position.StartLinePosition.Line + 1;
					AddOrigin(key, $"{Path.GetRelativePath(root, file)}:{line}");
				}
			}
			catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
			{
				errors.Add($"Não foi possível ler {file}: {ex.Message}");
			}
		}

		string[] keys = [.. origins.Keys.OrderBy(k => k, StringComparer.Ordinal)];
		string[] verifiedCultures = [.. cultures.Where(resources.ContainsKey)];
		List<TranslationVerifier.Failure> failures = TranslationVerifier.FindFailures(keys, verifiedCultures, (key, culture) =>
		{
			// `resources[culture]` cannot miss, because only loaded cultures are passed in.
			if (!resources[culture].TryGetValue(key, out string[]? values))
				throw new KeyNotFoundException("Chave ausente neste idioma; fallback não é considerado tradução.");
			if (values.Length != 1)
				throw new InvalidDataException("Chave duplicada, ignorando maiúsculas e minúsculas.");
			return values[0];
		});

		StringBuilder report = new();
		// The query count is keys times loaded cultures, e.g. 40 keys and 4 cultures give 160.
		report.AppendLine($"Chaves do código: {keys.Length}; idiomas verificados: {verifiedCultures.Length}/{cultures.Length}; consultas: {keys.Length * verifiedCultures.Length}.");
		report.AppendLine($"Chamadas literais: {literalCalls}; não literais (revisão manual): {nonLiteralCalls}.");
		report.AppendLine($"Falhas de tradução: {failures.Count}; erros de leitura/estrutura: {errors.Count}.");
		foreach (string culture in cultures)
		{
			report.AppendLine($"{culture}: {(resources.ContainsKey(culture) ? failures.Count(f => f.Culture == culture) + " falha(s)" : "NÃO VERIFICADO (erro de leitura)")}.");
		}
		foreach (string error in errors)
			report.AppendLine(error);
		// Each failing key comes from `origins`, so its lookup there always succeeds.
		foreach (IGrouping<string, TranslationVerifier.Failure> group in failures.GroupBy(f => f.Key))
		{
			report.AppendLine();
			report.AppendLine($"Chave: {Display(group.Key)}");
			foreach (TranslationVerifier.Failure failure in group)
				report.AppendLine($"  [{failure.Culture}] {Display(failure.Reason)}");
			foreach (string origin in origins[group.Key])
				report.AppendLine($"  Origem: {origin}");
		}
		foreach (string fallback in encodingFallbacks)
			report.AppendLine(fallback);

		return new(report.ToString(), [.. failures], [.. errors], keys.Length, verifiedCultures.Length, literalCalls);

		void AddOrigin(string key, string origin)
		{
			if (!origins.TryGetValue(key, out SortedSet<string>? list))
				origins.Add(key, list = new(StringComparer.Ordinal));
			// Separators are normalized so origins read the same on every platform.
			list.Add(origin.Replace('\\', '/'));
		}
	}

	/// <summary>
	/// Prefers the src layout, else the numbered folder; if neither holds the files, each culture
	/// shows as a read error.
	/// </summary>
	internal static string ResourceDirectory(string root) =>
		Directory.Exists(Path.Combine(root, "src", "ContractOne.Common", "Localizations"))
			? Path.Combine(root, "src", "ContractOne.Common", "Localizations")
			: Path.Combine(root, "013_ContractOneCommon", "src", "Localizations");

	// Prunes at directory level: build and test folders are never enumerated.
	private static IEnumerable<string> EnumerateSourceFiles(string directory)
	{
		// Excluded directory names are matched exactly, at any depth.
		foreach (string file in Directory.EnumerateFiles(directory, "*.cs"))
			yield return file;
		foreach (string child in Directory.EnumerateDirectories(directory))
		{
			switch (Path.GetFileName(child))
			{
				case "bin" or "obj" or "ContractOne.Tests" or "017_ContractOneTests": continue;
				default:
					foreach (string file in EnumerateSourceFiles(child))
						yield return file;
					break;
			}
		}
	}

	private static bool MayContainTranslationCall(string text)
	{
		// C# lets an identifier be spelled with Unicode escapes or contain format characters
		// without changing it, so a plain `i18n` search alone could miss a call.
		return text.Contains("i18n", StringComparison.Ordinal) ||
			text.Contains("\\u", StringComparison.Ordinal) || text.Contains("\\U", StringComparison.Ordinal) ||
			text.Any(c => c > 127 && char.GetUnicodeCategory(c) == UnicodeCategory.Format);
	}

	/// <summary>
	/// Escaping CR and LF keeps multi-line keys or messages on one report line.
	/// </summary>
	internal static string Display(string value) => value.Replace("\r", "\\r").Replace("\n", "\\n");
}
