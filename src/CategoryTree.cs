/*
 * Stores values of a reference type in an ordered tree whose nodes are addressed by a path of
 * child positions. The public constructor makes a root that holds no value of its own. Every other
 * node is created privately by AddCategory or AddCategories and appended to the node that
 * GetCategoryTree resolves from the path. GetCategory, GetSubCategories and both add methods use
 * that same resolver, while FindCategory walks the tree with a predicate.
 */
using System.Collections.Generic;

/// <summary>
/// 카테고리 구조 관리 클래스
/// </summary>
/// <typeparam name="TCategoryBase">카테고리 기준 정보 Type</typeparam>
public class CategoryTree<TCategoryBase> where TCategoryBase : class {

    public CategoryTree(){
        this.subCategoryTreeList = new List<CategoryTree<TCategoryBase>>();
    }
    private CategoryTree( TCategoryBase categoryBase ) {
        this.categoryBase = categoryBase;
        this.subCategoryTreeList = new List<CategoryTree<TCategoryBase>>();
    }
    public TCategoryBase categoryBase                { get; private set; }
    public List<CategoryTree<TCategoryBase>> subCategoryTreeList        { get; private set; }
    /// <summary>
    /// Builds a fresh list of the direct children's values on each read, so changes made to the
    /// returned list never reach the tree.
    /// </summary>
    private List<TCategoryBase> subCategoryList {
        get {
            List<TCategoryBase> subCategoryList = new List<TCategoryBase>();

            for (int i = 0; i < this.subCategoryTreeList.Count; i++) {
                subCategoryList.Add(this.subCategoryTreeList[i].categoryBase);
            }

            return subCategoryList;
        }
    }

    /// <summary>
    /// 부모의 하위 카테고리에 새로운 하나의 카테고리를 설정합니다.
    /// </summary>
    /// <param name="categoryBase">설정할 카테고리</param>
    public void AddCategory( TCategoryBase categoryBase, params int[] indices ) {
        // The path must name an existing node; an invalid path makes GetCategoryTree return null,
        // and the Add call below then throws.
        CategoryTree<TCategoryBase> parentCategoryTree = this.GetCategoryTree( indices );
        CategoryTree<TCategoryBase> categoryTree = new CategoryTree<TCategoryBase>( categoryBase );

        parentCategoryTree.subCategoryTreeList.Add( categoryTree );
    }
    /// <summary>
    /// 부모의 하위 카테고리에 복수의 카테고리를 설정합니다.
    /// </summary>
    /// <param name="categoryBaseList">설정할 카테고리 목록</param>
    public void AddCategories( List<TCategoryBase> categoryBaseList, params int[] indices ) {
        CategoryTree<TCategoryBase> parentCategoryTree = this.GetCategoryTree( indices );
        List<CategoryTree<TCategoryBase>> categoryTreeList = new List<CategoryTree<TCategoryBase>>();

        for( int i = 0; i < categoryBaseList.Count; i++ )    categoryTreeList.Add( new CategoryTree<TCategoryBase>( categoryBaseList[ i ] ) );        

        parentCategoryTree.subCategoryTreeList.AddRange( categoryTreeList );
    }
    /// <summary>
    /// An empty path resolves to the node itself, so on the root this returns the root's value,
    /// which the public constructor leaves null.
    /// </summary>
    public TCategoryBase GetCategory( params int[] indices ) {
        CategoryTree<TCategoryBase> categoryTree = this.GetCategoryTree( indices );

        if( categoryTree != null )  return categoryTree.categoryBase;

        return null;
    }
    public TCategoryBase FindCategory( System.Predicate<TCategoryBase> match ) {
        TCategoryBase searchResult = null;

        // Tests all direct children before descending, so any child of this node beats every
        // grandchild; below that, the search finishes one child's subtree before starting the
        // next. The starting node's own value is never tested.
        searchResult = this.subCategoryList.Find( match );
        if( searchResult != null ) return searchResult;

        for( int i = 0; i < this.subCategoryTreeList.Count; i++ ) {
            searchResult = this.subCategoryTreeList[ i ].FindCategory( match );
            if( searchResult != null ) return searchResult;
        }

        return null;
    }
    /// <summary>
    /// Returns a new list of the resolved node's child values, or null when the path names no node.
    /// </summary>
    public List<TCategoryBase> GetSubCategories( params int[] indices ) {
        CategoryTree<TCategoryBase> categoryTree = this.GetCategoryTree( indices );

        if( categoryTree != null )  return categoryTree.subCategoryList;

        return null;
    }
    /// <summary>
    /// Resolves a path one level per call: for indices (1, 0) it takes child 1, then recurses with
    /// (0) to take that child's child 0. The loop only matches when the first index lies in
    /// 0..Count-1, so a negative or too-large index yields null.
    /// </summary>
    private CategoryTree<TCategoryBase> GetCategoryTree( params int[] indices ) {
        int indexLength = indices.Length;
        int index = 0;

        if( indices.Length == 0 )   return this;

        for( int i = 0; i < this.subCategoryTreeList.Count; i++ ) {
            if( i == indices[ index ] ) {
                //지정한 index 이후의 배열을 새 배열에 담는다.
                int[] nextIndices = new int[ indexLength - 1 ];
                for( int j = 0; j < nextIndices.Length; j++ ) {
                    nextIndices[ j ] = indices[ j + 1 ];
                }

                return this.subCategoryTreeList[ i ].GetCategoryTree( nextIndices );
            }
        }

        return null;
    }
}
