using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Graph command.
	/// </summary>
	public class GraphCommand: Statement
	{
		/// <summary>
		/// A graph statement collects the label column, the series expressions and the table; later
		/// clauses fill the remaining optional parts.
		/// </summary>
		private Expression _labelColumn;
		/// <summary>
		/// Series expressions are kept in the order in which they were added.
		/// </summary>
		private ArrayList _expressions = new ArrayList();
		private Expression _table;
		/// <summary>
		/// The layout clause is always created, so Layout is never null even when the statement has
		/// no layout options.
		/// </summary>
		private LayoutClause _layout = new LayoutClause();
		private Expression _templateFile;

		/// <summary>
		/// All three flags default to false when the matching keyword is absent.
		/// </summary>
		private bool _restore;
		private bool _seriesInColumns;
		private bool _linkSelection;

		/// <summary>
		/// Получает или задает выражения столбца меток.
		/// </summary>
		public Expression LabelColumn {get{return _labelColumn;} set {_labelColumn = value;}}

		/// <summary>
		/// Все графические выражения как массив.
		/// </summary>
		public ArrayList Expressions {get{return _expressions;}}
		/// <summary>
		/// Получает или задает таблицу с данными.
		/// </summary>
		public Expression Table {get{return _table;} set{_table = value;}}
		/// <summary>
		/// Параметры макета.
		/// </summary>
		public LayoutClause Layout{get {return _layout;}}
		/// <summary>
		/// Файл шаблона.
		/// </summary>
		public Expression TemplateFile{get{return _templateFile;}set{_templateFile=value;}}

		/// <summary>
		/// Получает или задает флаг восстановления.
		/// </summary>
		public bool Restore{get{return _restore;}set{_restore=value;}}
		/// <summary>
		/// Получает или задает флаг последовательности на столбце.
		/// </summary>
		public bool SeriesInColumns{get{return _seriesInColumns;}set{_seriesInColumns=value;}}
		/// <summary>
		/// Получает или задает показатель связанного выбора.
		/// </summary>
		public bool LinkSelection{get{return _linkSelection;}set{_linkSelection=value;}}

		/// <summary>
		/// Every member is filled through properties or AddExpression after construction.
		/// </summary>
		public GraphCommand() {}

		/// <summary>
		/// Генерация этого выражения.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen (TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

		/// <summary>
		/// Добавляет выражение Graph Statement.
		/// </summary>
		public void AddExpression(Expression graphExpression)
		{
			_expressions.Add(graphExpression);
		}
	}
} 
