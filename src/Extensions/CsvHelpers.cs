using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    public static class CsvExtensions
    {
        /// <summary>
        /// The first line is the header; each later line becomes one item. For reference types,
        /// lines whose field count differs from the header are skipped.
        /// </summary>
        public static TModel[] GetObjectFromCsv<TModel>(this string[] contents)
        {
            var list = new List<TModel>();
            string[] columns = null;

            // Percorre as linhas do Csv
            foreach (var line in contents)
            {
                // A line containing any ';' is split on ';' without quote handling; otherwise
                // commas are used and quotes respected. A null line gives null values, which
                // leaves columns null, so the next line is taken as the header again.
                var values = line?.GetContentAjust().GetValuesLinhaCsv();

                // Primeira linha: colunas
                if (columns == null)
                {
                    columns = values;
                    continue;
                }

                // Recupera o item
                var item = columns.GetItem<TModel>(values);

                // Item recuperado?
                if (item == null)
                    continue;

                list.Add(item);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Obtem um objeto a partir de um file Csv
        /// </summary>
        /// <typeparam name="TModel">O tipo do modelo retornado</typeparam>
        /// <param name="columns">A linha de colunas</param>
        /// <param name="values">A linha de valores</param>
        /// <returns>O objeto extraido</returns>
        private static TModel GetItem<TModel>(this string[] columns, string[] values)
        {
            // Mesmo tamanho?
            if (columns?.Length != values?.Length)
                return default(TModel);

            // Cria o objeto
            var item = Activator.CreateInstance<TModel>();

            // Recupera o dicionário
            var dict = GetDict(columns, values);

            // Percorre as propriedades
            var props = typeof(TModel).GetProperties();

            // Percorre os items
            foreach (var prop in props)
            {
                // Recupera o attributo
                var attr = prop.GetAttrCsv();

                // Verifica se há attributo?
                if (attr.IsNull())
                    continue;

                // Recupera o Nome da Coluna => valor
                var valueProp = dict.GetValue(attr.Name);

                // Se não possui valor da coluna: próximo!
                if (valueProp.IsEmpty())
                    continue;

                // Ajusta `R$`: ok
                object value =
                    valueProp?.Contains("R$") == true 
                    ? valueProp.GetCurrency().ToDouble() 
                    : prop.ToValueProp(valueProp);

                // Seta o valor da prop
                item.SetValuePropEx(prop.Name, value, $"[{prop.Name}] : {attr} => {valueProp} / CsvExtensions");
            }

            // Properties without CsvField or with an empty cell keep their constructor defaults. A
            // cell with R$ becomes a double: "R$ 1.234,56" is rewritten to "1234.56" before
            // conversion.
            return item;
        }

        /// <summary>
        /// Recupera o dicionário builder de conversão de dados
        /// </summary>
        /// <param name="columns">As colunas do Csv</param>
        /// <param name="values">Os valores do Csv</param>
        /// <returns>O Dict(Nome Coluna, Value)</returns>
        private static Dictionary<string, string> GetDict(this string[] columns, string[] values)
        {
            var dict = new Dictionary<string, string>();
            int i = 0;

            // Mesmo tamanho?
            if (columns?.Length != values?.Length)
                return null;

            // Percorre a linha
            foreach (var column in columns)
            {
                // Keys compare case-sensitively, and a repeated column name keeps the last value.
                dict[column] = values[i];
                i++;
            }

            return dict;
        }

        /// <summary>
        /// Recupera o valor da conversão de `R$`
        /// </summary>
        /// <param name="value">The value currency</param>
        /// <returns>The new value</returns>
        private static string GetCurrency(this string value)
            => value.Replace("R$", "").Replace(".", "").Replace(",", ".").Trim();

        /// <summary>
        /// Recupera uma contenção de ContentLine ajustada
        /// </summary>
        /// <param name="value">A string do ContentLine</param>
        /// <returns></returns>
        private static string GetContentAjust(this string value)
            => value.Replace("\r", "").Trim();

        /// <summary>
        /// Recupera a estrutura de Dados
        /// </summary>
        /// <param name="content">A linha do Csv</param>
        /// <returns>Os valores da linha</returns>
        private static string[] GetValuesLinhaCsv(this string content)
        {
            // Ponto & Vírgula?
            if (content.Contains(";"))
                return content.GetValuesPontoEVirgula();

            // Considerar por virgula o formato
            else
                return content.GetValuesVirgula();
        }

        /// <summary>
        /// Recuppera os valores a partir das vírgulas
        /// </summary>
        /// <param name="content">A linha</param>
        /// <returns>Os itens obtidos</returns>
        private static string[] GetValuesVirgula(this string content)
        {
            // Quotes toggle quoted mode and are dropped, so "a,b",c gives a,b and c; a doubled
            // quote inside quotes adds one quote character.
            List<string> conteudoPorVirgula = new List<string>();
            // Starts null rather than empty, so ",x" gives null and "x".
            string valorAtual = null;
            bool dentroAspas = false;
            char anterior = ',';

            foreach (char c in content)
            {
                if (c == '"')
                {
                    if (!dentroAspas && anterior == '"') valorAtual += c;
                    dentroAspas = !dentroAspas;
                }
                else if (c == ',' && !dentroAspas)
                {
                    conteudoPorVirgula.Add(valorAtual);
                    valorAtual = null;
                }
                else
                {
                    valorAtual += c;
                }
                anterior = c;
            }
            // Always at least one value: an empty line yields a single null.
            conteudoPorVirgula.Add(valorAtual); // Adicionar o último valor

            // Retorna
            return conteudoPorVirgula.ToArray();
        }

        /// <summary>
        /// Recupera os valores a partir do ponto e vírgula
        /// </summary>
        /// <param name="content">A linha</param>
        /// <returns>Os itens obtidos</returns>
        private static string[] GetValuesPontoEVirgula(this string content)
        {
            // Ponto & Vírgula?
            if (content.Contains(";"))
                return content.Split(';');

            // Defaults
            return new string[] { content };
        }
    }

    public static class CsvFileExtensions
    {
        /// <summary>
        /// Names from CsvField, each in double quotes and joined by ","; with no marked properties
        /// the line is empty.
        /// </summary>
        public static string GetTitleCsv<TModel>(this TModel model)
        {
            var props = model.GetPropsCsv();

            string[] array = props.ConvertToArray(x => x.GetNameCsv());

            string line = array.NotEmptyEnum()
                ? "\"" + array.EnumToStr("\",\"") + "\""
                : string.Empty;

            return line;
        }

        /// <summary>
        /// Columns come from GetPropsCsv like GetTitleCsv, so values line up with the header.
        /// </summary>
        public static string GetDetailCsv<TModel>(this TModel model)
        {
            var props = model.GetPropsCsv();

            // Quotes inside a value are doubled, so the field stays whole.
            string[] array = props.ConvertToArray(x => x.GetValueCsv(model)?.Replace("\"", "\"\""));

            string line = array.NotEmptyEnum()
                ? "\"" + array.EnumToStr("\",\"") + "\""
                : string.Empty;

            return line;
        }

        public static string[] ConvertToArrayCsv<TModel>(this IEnumerable<TModel> list)
            => list.ConvertToArray(x => x.GetDetailCsv());
    }

    public static class CsvObjectExtensions
    {
        public static string GetCsv<TModel>(this IEnumerable<TModel> list)
        {
            // Only the type of model matters: the header comes from TModel's properties, so it is
            // built even for an empty list.
            TModel model = list.FirstOrDefault();

            string title = model.GetTitleCsv();
            string[] detail = list.ConvertToArrayCsv();

            // Rows are joined with "\n", not "\r\n".
            string output = title + "\n" + detail.EnumToStr("\n");

            return output;
        }
    }

    public static class CsvExportExtensions
    {
        /// <summary>
        /// Salvar um arquivo csv
        /// </summary>
        public static void SaveFileCsv<TItem>(this string fileNameFull, IEnumerable<TItem> list)
        {
            var text = list.GetCsv();

            fileNameFull.SaveFile(text);
        }
    }

    public static class CsvImportExtensions
    {
        /// <summary>
        /// Recuperar os itens de um arquivo Csv
        /// </summary>
        /// <param name="fileNameFull">O nome do arquivo</param>
        /// <returns>Os itens convertidos</returns>
        public static TItem[] LoadFileCsv<TItem>(this string fileNameFull)
        {
            // When LoadFileLines returns null, null is returned instead of an empty array.
            var lines = fileNameFull.LoadFileLines();

            // Items convertidos
            return lines?.GetObjectFromCsv<TItem>();
        }
    }
}
