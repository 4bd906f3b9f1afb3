/*
 * Runs caller-supplied SQL through the DBO base in three forms: update statements in order, one
 * query mapped onto a type, or several queries mapped into the List properties of one result
 * object. All of them use the DataAccess passed in, so while a CommonScope is open on it every
 * statement joins that scope's transaction. Otherwise each statement opens and closes its own
 * connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BelriFen.FrameWork.DAService;
using BelriFen.Obrenix.BusinessEntity;

namespace BelriFen.Obrenix.BusinessImplement
{
    /// <summary>
    /// 数据库执行插件数据库操作类
    /// </summary>
    public class ExCommonDBO : DBO
    {
        /// <summary>
        /// 含数据库访问类参数的 构造函数
        /// </summary>
        /// <param name="dac">数据库DataAccess类型参数</param>
        public ExCommonDBO(DataAccess dac)
        {
            this.dac = dac;
        }

        /// <summary>
        /// 按顺序执行更新语句
        /// </summary>
        /// <param name="entity">数据库更新语句实体</param>
        /// <returns>执行结果实体，RecordCount为受影响的行数</returns>
        public CommonResult Execute(DbExecuteEntity entity)
        {
            var result = new CommonResult();
            foreach (var statement in entity.Statements)
            {
                // Every statement gets the whole Parameters dictionary, and the affected-row
                // counts add up: inserting two rows and then updating one gives 3.
                result.RecordCount += ExecuteSql(statement, entity.Parameters);
            }
            return result;
        }

        /// <summary>
        /// 执行单个查询
        /// </summary>
        /// <param name="search">查询语句实体</param>
        /// <returns>执行结果，Datas为查询到的行</returns>
        public CommonResult<T> ExecuteSelect<T>(SearchEntity search)
        {
            var result = new CommonResult<T>();
            // The cast holds because GetAllBySql builds a List of exactly the type it is given.
            result.Datas = (List<T>)GetAllBySql(search.Query, typeof(T), search.Parameters);
            result.RecordCount = result.Datas.Count;
            return result;
        }

        /// <summary>
        /// 执行多个查询，各语句的行按顺序放入T中按声明顺序排列的List属性
        /// </summary>
        /// <param name="entity">查询语句实体</param>
        /// <returns>T的新实例</returns>
        public T ExecuteMultipleSelect<T>(DbExecuteEntity entity)
        {
            T result = Activator.CreateInstance<T>();
            // Sorting by metadata token follows declaration order, and statement i fills list i. T
            // needs at least as many List properties as there are statements, and any lists beyond
            // that count stay as the constructor left them.
            var lists = typeof(T).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                .OrderBy(p => p.MetadataToken)
                .ToList();
            for (int i = 0; i < entity.Statements.Count; i++)
            {
                // The element type of each row comes from the generic argument of that List
                // property.
                IList rows = GetAllBySql(entity.Statements[i], lists[i].PropertyType.GetGenericArguments()[0], entity.Parameters);
                lists[i].SetValue(result, rows);
            }
            return result;
        }
    }
}
